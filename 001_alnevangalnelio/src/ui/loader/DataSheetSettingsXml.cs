/*
 * Collects the element names for data sheet settings as string constants. DataSheetSettingsLoader
 * reads and writes its children under these names, and DataListSettingsLoader reuses most of them.
 * Renaming a value therefore changes the XML of both loaders, and XML already saved under the old
 * name no longer loads into that setting.
 */
namespace alnevan.galnelio.ui.loader
{
    public class DataSheetSettingsXml
    {
        public const string AddPanel = "AddPanel";
        public const string AutoAddNew = "AutoAddNew";
        public const string CanAdd = "CanAdd";
        public const string CanDelete = "CanDelete";
        public const string CascadeCurrencyChanges = "CascadeCurrencyChanges";
        public const string HasCommands = "HasCommands";
        public const string CanDeleteOnPanel = "CanDeleteOnPanel";
        public const string Column = "Column";
        public const string Columns = "Columns";
        public const string DataSheetSettings = "DataSheetSettings";
        public const string DefaultEntity = "DefaultEntity";
        /// <summary>
        /// Same string as DataGridSettingsXml.DefaultEntitySettings; the data list loader reads
        /// with that constant and writes with this one.
        /// </summary>
        public const string DefaultEntitySettings = "DefaultEntitySettings";
        public const string DefaultValue = "DefaultValue";
        public const string EditPanel = "EditPanel";
        public const string EditView = "EditView";
        public const string Parameters = "Parameters";
        public const string RecordNumberField = "RecordNumberField";
        public const string SelectedItemIdField = "SelectedItemIdField";
        public const string ViewPanel = "ViewPanel";
        public const string Width = "Width";
        public const string NewPermission = "NewPermission";
        public const string DeletePermission = "DeletePermission";
        public const string HorizontalGridLinesVisible = "HorizontalGridLinesVisible";
    }
}
