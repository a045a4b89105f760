/*
 * Names for the data view settings element, its DataGridSettings and HeaderSettings children, and
 * the header's values, used by both data view loaders.
 */
namespace alnevan.galnelio.ui.loader
{
    public class DataViewSettingsXml
    {
        #region Public Constants

        public const string DataViewSettings = "DataViewSettings";
        public const string HeaderSettings = "HeaderSettings";
        public const string ShowHeader = "ShowHeader";
        public const string SearchAction = "SearchAction";
        public const string ShowSettingsConfig = "ShowSettingsConfig";
        public const string DataGridSettings = "DataGridSettings";
        public const string AllowPrinting = "AllowPrinting";
        public const string AllowCharting = "AllowCharting";

        #endregion
    }
}
