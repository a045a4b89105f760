namespace alnevan.galnelio.file.loader
{
    /// <summary>
    /// The list element name of file items, as FileItemLoader writes it.
    /// </summary>
    public static class FileItemXml
    {
        public const string Files = "Files";
    }
}
