/*
 * Control type names as string constants, from Action to VideoPreview. Every value equals its
 * member name, so ControlType.Grid and nameof(ControlType.Grid) both give "Grid". Being const, the
 * texts are copied into calling code at compile time, so changing one requires rebuilding every
 * caller that uses it.
 */
namespace alnevan.galnelio.ui
{
    public static class ControlType
    {
        /// <summary>
        /// Action, ActionBar, ActionFlyout and ActionList are four separate names; a prefix test
        /// for "Action" would match all four, so compare whole strings.
        /// </summary>
        public const string Action = "Action";
        public const string ActionBar = "ActionBar";
        public const string ActionFlyout = "ActionFlyout";
        public const string ActionList = "ActionList";
        public const string AnchorPanel = "AnchorPanel";
        public const string AnchorSection = "AnchorSection";
        public const string AutoCompleteBox = "AutoCompleteBox";
        public const string Border = "Border";
        public const string CalculationSummary = "CalculationSummary";
        public const string CulturedControl = "CulturedControl";
        public const string Comments = "Comments";
        /// <summary>
        /// DataView and DataViewSelector share their text with the ControlXml members of the same
        /// names, as do Border and Image, so a string alone does not show which constant produced
        /// it.
        /// </summary>
        public const string DataView = "DataView";
        public const string DataViewSelector = "DataViewSelector";
        public const string DataGrid = "DataGrid";
        public const string DataList = "DataList";
        public const string DataSheet = "DataSheet";
        public const string Export = "Export";
        public const string FeatureView = "FeatureView";
        public const string Feature = "Feature";
        public const string Field = "Field";
        public const string Grid = "Grid";
        public const string GridSplitter = "GridSplitter";
        public const string GridColumn = "GridColumn";
        public const string GridRow = "GridRow";
        public const string History = "History";
        public const string Image = "Image";
        public const string Line = "Line";
        public const string MenuBar = "MenuBar";
        public const string Paging = "Paging";
        public const string RecordCount = "RecordCount";
        public const string Search = "Search";
        public const string Stamp = "Stamp";
        public const string StepPanel = "StepPanel";
        public const string StepPanelItem = "StepPanelItem";
        public const string Tab = "Tab";
        public const string TabCollection = "TabCollection"; 
        public const string TabPanel = "TabPanel";
        public const string TabSection = "TabSection";
        /// <summary>
        /// Same text as ControlTemplateXml.ControlTemplate.
        /// </summary>
        public const string ControlTemplate = "ControlTemplate";
        public const string TreeListView = "TreeListView";
        public const string TreeListViewItem = "TreeListViewItem";
        public const string TreeView = "TreeView";
        public const string TreeViewItem = "TreeViewItem";
        public const string WeatherConditions = "WeatherConditions";
        public const string Window = "Window";
        public const string WrapPanel = "WrapPanel";
        /// <summary>
        /// PanelItem and VideoPreview follow WrapPanel rather than sitting in alphabetical place,
        /// so scan the whole list before adding a name; a repeated text compiles without error.
        /// </summary>
        public const string PanelItem = "PanelItem";
        public const string VideoPreview = "VideoPreview";
    }
}
