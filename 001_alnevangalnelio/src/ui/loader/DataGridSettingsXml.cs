/*
 * Holds element and setting names as string constants so loaders share one spelling. The data view
 * loader takes GridStyles and GridStyle from here, and the data list loader takes
 * DefaultEntitySettings.
 */
namespace alnevan.galnelio.ui.loader
{
    public class DataGridSettingsXml
    {
        #region Public Constants

        public const string DataGridSettings = "DataGridSettings";
        public const string EditView = "EditView";
        public const string Searchable = "Searchable";
        public const string Parameters = "Parameters";
        public const string GridStyles = "GridStyles";
        public const string GridStyle = "GridStyle";
        public const string FontStyle = "FontStyle";
        public const string FontSize = "FontSize";
        public const string EnabledWhen = "EnabledWhen";
        public const string AllowMultiSelect = "AllowMultiSelect";
        public const string MultiSelectSettings = "MultiSelectSettings";
        public const string EditPanel = "EditPanel";
        public const string AddPanel = "AddPanel";
        public const string ViewPanel = "ViewPanel";
        /// <summary>
        /// Same string as DataSheetSettingsXml.DefaultEntitySettings, so the data list loader can
        /// read with this constant an element it writes with the other.
        /// </summary>
        public const string DefaultEntitySettings = "DefaultEntitySettings";

        #endregion
    }
}
