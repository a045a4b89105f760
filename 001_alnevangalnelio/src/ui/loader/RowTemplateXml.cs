namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Element and attribute names that RowTemplateLoader reads and writes.
    /// </summary>
    public class RowTemplateXml
    {
        #region Public Constants

        public const string IsEditable = "IsEditable";
        public const string Name = "Name";
        public const string RowTemplate = "RowTemplate";
        public const string RowTemplates = "RowTemplates";

        #endregion
    }
}
