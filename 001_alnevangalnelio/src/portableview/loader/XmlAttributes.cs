/*
 * Gathers the names used when reading the portable view XML in one place, so every loader compares
 * with the same spelling. Each constant's value is exactly its field name, and XML names are case
 * sensitive, so a value must match the file's casing character for character.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view template, part, token set and configuration XML.
    /// </summary>
    public static class XmlAttributes
    {
        /// <summary>
        /// Being const, these values are copied into each calling assembly when it is compiled, so
        /// changing one needs those callers rebuilt too.
        /// </summary>
        public const string AppName = "AppName";
        public const string CommonEntityAttributeTokens = "CommonEntityAttributeTokens";
        public const string FileItem = "FileItem";
        public const string FromPartitionId = "FromPartitionId";
        public const string Key = "Key";
        public const string Label = "Label";
        public const string Name = "Name";
        public const string PartData = "PartData";
        public const string PartType = "PartType";
        public const string PartitionId = "PartitionId";
        public const string PortableViewCultureTokens = "PortableViewCultureTokens";
        public const string PortableViewEntityAttributeToken = "PortableViewEntityAttributeToken";
        public const string PortableViewEntityAttributeTokens = "PortableViewEntityAttributeTokens";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewTemplate = "PortableViewTemplate";
        public const string PortableViewTemplateConfiguration = "PortableViewTemplateConfiguration";
        public const string PortableViewTemplateConfigurationItem = "PortableViewTemplateConfigurationItem";
        /// <summary>
        /// PortableViewTemplateConfigurationItem and PortableViewTemplateConfigurationItems differ
        /// by one letter, so a lookup with the wrong one matches a different name.
        /// </summary>
        public const string PortableViewTemplateConfigurationItems = "PortableViewTemplateConfigurationItems";
        public const string PortableViewTemplateConfigurations = "PortableViewTemplateConfigurations";
        public const string PortableViewTemplatePart = "PortableViewTemplatePart";
        public const string PortableViewTemplateParts = "PortableViewTemplateParts";
        public const string PortableViewTemplates = "PortableViewTemplates";
        public const string PortableViewTokenSet = "PortableViewTokenSet";
        public const string PortableViewTokenSets = "PortableViewTokenSets";
        public const string Selected = "Selected";
        public const string TemplateData = "TemplateData";
        public const string TemplateName = "TemplateName";
        public const string TemplateType = "TemplateType";
    }
}
