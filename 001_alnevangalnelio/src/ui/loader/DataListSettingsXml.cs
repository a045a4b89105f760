/*
 * Names for the data list settings element and its two empty-text settings.
 */
namespace alnevan.galnelio.ui.loader
{
    public class DataListSettingsXml
    {
        #region Public Constants

        public const string DataListSettings = "DataListSettings";
        public const string DisplayEmptyText = "DisplayEmptyText";
        public const string EmptyText = "EmptyText";

        #endregion
    }
}
