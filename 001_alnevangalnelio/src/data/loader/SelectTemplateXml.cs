namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Element and attribute names for select templates; SelectTemplates is the collection name.
    /// Name and Ref are separate attribute names, and each value equals its member name.
    /// </summary>
    public static class SelectTemplateXml
    {
        /// <summary>
        /// Holds the template name.
        /// </summary>
        public const string SelectTemplate = "SelectTemplate";

        /// <summary>
        /// Holds collection of select templates.
        /// </summary>
        public const string SelectTemplates = "SelectTemplates";

        /// <summary>
        /// Holds the name attribute.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// Holds the ref attribute.
        /// </summary>
        public const string Ref = "Ref";

        /// <summary>
        /// Holds the attribute name.
        /// </summary>
        public const string Attribute = "Attribute";
        
        /// <summary>
        /// Holds the name qualifier attribute name.
        /// </summary>
        public const string NameQualifier = "NameQualifier";
        
        /// <summary>
        /// Holds the alias qualifier attribute name.
        /// </summary>
        public const string AliasQualifier = "AliasQualifier";
    }
}
