namespace alnevan.galnelio.messaging.loader
{
    /// <summary>
    /// Message document Xml definition names.
    /// </summary>
    public static class MessageDocumentXml
    {
        /// <summary>
        /// A Document.
        /// </summary>
        public const string Document = "Document";

        /// <summary>
        /// Documents.
        /// </summary>
        public const string Documents = "Documents";

        /// <summary>
        /// Entity Definition Name.
        /// </summary>
        public const string EntityDefName = "EntityDefName";

        /// <summary>
        /// File.
        /// </summary>
        public const string File = "File";
    }
}
