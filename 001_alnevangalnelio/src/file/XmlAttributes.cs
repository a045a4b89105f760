namespace alnevan.galnelio.file
{
    /// <summary>
    /// The element name of a stored file item inside other records' XML.
    /// </summary>
    public static class XmlAttributes
    {
        public const string FileItem = "FileItem";
    }
}
