/*
 * String keys for control and view configuration, covering layout, styling, actions, data sources,
 * menus, permissions and workspaces. Every member is a const string whose text equals its name
 * except ViewModelClass. Many texts also appear in the loader classes such as ActionXml, EventXml
 * and EntityActionXml, so one key string can come from several classes. Because the values are
 * const, they are compiled into callers.
 */
namespace alnevan.galnelio.ui
{
    public static class ControlXml
    {
        /// <summary>
        /// AbsoluteX and AbsoluteY are separate keys, one per axis; this class has no combined
        /// position key.
        /// </summary>
        public const string AbsoluteX = @"AbsoluteX";
        public const string AbsoluteY = @"AbsoluteY";

        public const string Action = @"Action";

        /// <summary>
        /// Singular and plural forms are distinct keys: Action and Actions here, and likewise
        /// AppConfiguration(s), ControlPermission(s), Event(s), Region(s), Style(s) and
        /// MenuItemSection(s) below. Behavior and Behaviors are also distinct.
        /// </summary>
        public const string Actions = @"Actions";

        /// <summary>
        /// ActionOperation and ActionParameters carry an Action prefix. The bare Operation and
        /// Parameters further down are different strings and have the same text as
        /// ActionXml.Operation and ActionXml.Parameters.
        /// </summary>
        public const string ActionOperation = @"ActionOperation";
        public const string ActionParameters = @"ActionParameters";

        public const string ActionSectionIsEnabled = @"ActionSectionIsEnabled";

        public const string ActionScope = @"ActionScope";

        /// <summary>
        /// ActionTargetType and ActionTarget differ in text from TargetType and Target further
        /// down, so a value stored under one name is not found under the other.
        /// </summary>
        public const string ActionTargetType = @"ActionTargetType";

        public const string ActionTarget = @"ActionTarget";

        public const string AddText = @"AddText";

        public const string AlignmentHorizontal = @"AlignmentHorizontal";
        public const string AlignmentVertical = @"AlignmentVertical";

        public const string AlternateRowColor = @"AlternateRowColor";

        public const string AppConfiguration = @"AppConfiguration";
        public const string AppConfigurations = @"AppConfigurations";

        public const string AppName = @"AppName";

        public const string Attribute = @"Attribute";

        public const string Auto = @"Auto";

        public const string AutoSize = @"AutoSize";

        public const string AutoSave = @"AutoSave";

        public const string BaseUrl = @"BaseUrl";

        public const string Behavior = @"Behavior";

		public const string Border = @"Border";

        public const string Caption = @"Caption";

        /// <summary>
        /// Three action groups share one shape of action, parameters and scope keys:
        /// CellChangedAction here, SelectAction below, and the unprefixed Action, ActionParameters
        /// and ActionScope above.
        /// </summary>
        public const string CellChangedAction = @"CellChangedAction";
        public const string CellChangedActionParameters = @"CellChangedActionParameters";

        public const string CellChangedActionScope = @"CellChangedActionScope";

        public const string ColorBackground = @"ColorBackground";
		public const string ColorForeground = @"ColorForeground";

        public const string Column = @"Column";

        public const string ColumnSpan = @"ColumnSpan";
        public const string ColumnType = @"ColumnType";

        public const string ConfigurationEnabled = @"ConfigurationEnabled";

        public const string Confirmation = @"Confirmation";

        public const string ContextMenu = @"ContextMenu";

        public const string Control = @"Control";

        public const string ControlConfigurations = @"ControlConfigurations";

        public const string ControlName = @"ControlName";

        public const string ControlPermission = @"ControlPermission";
        public const string ControlPermissions = @"ControlPermissions";

        public const string Controls = @"Controls";

	    /// <summary>
	    /// Same text as DataTagXml.DataTag, so either constant yields "DataTag".
	    /// </summary>
	    public const string DataTag = @"DataTag";

        /// <summary>
        /// PartitionExplorer further down has no Section suffix, unlike CSIExplorerSection and
        /// FolderExplorerSection, so the three do not share one naming pattern.
        /// </summary>
        public const string CSIExplorerSection = @"CSIExplorerSection";

        public const string CustomDisplayLabel = @"CustomDisplayLabel";

        public const string CustomReturnAttribute = @"CustomReturnAttribute";

        /// <summary>
        /// These four open the DataSource family. DataSourceDirtyMessage, DataSourceFields and
        /// DataSourceSortField come near the end of the class, and DataSourceField and
        /// DataSourceFields are different strings.
        /// </summary>
        public const string DataSource = @"DataSource";
        public const string DataSourceField = @"DataSourceField";
        public const string DataSourceName = @"DataSourceName";
        public const string DataSourceParameters = @"DataSourceParameters";

        /// <summary>
        /// DataView and DataViewSelector share their text with ControlType.DataView and
        /// ControlType.DataViewSelector.
        /// </summary>
        public const string DataView = @"DataView";

        public const string DataViewSelector = @"DataViewSelector";

        public const string Description =  @"Description";

        public const string DefaultCollapsed =  @"DefaultCollapsed";

        public const string DefaultView =  @"DefaultView";

        public const string Details =  @"Details";

        public const string DoubleClickAction = @"DoubleClickAction";

        /// <summary>
        /// Enabled, IsEnabled, EnabledWhen and EnabledDomainKey are four different keys, as are
        /// Visible, IsVisible and VisibleWhen. A check against one of them does not match the
        /// others.
        /// </summary>
        public const string Enabled = @"Enabled";

        public const string EntityDef = @"EntityDef";

        public const string Event = @"Event";
        public const string Events = @"Events";

        public const string ExportDataSource = @"ExportDataSource";

        public const string FieldType = @"FieldType";
        public const string FileType = @"FileType";

        public const string FilterControlName = @"FilterControlName";

        public const string FolderExplorerSection = @"FolderExplorerSection";

        /// <summary>
        /// Font keys here carry a Font prefix, so FontIsBold and FontXml.IsBold are different
        /// strings, though FontXml.Name and Name here share the text "Name".
        /// </summary>
        public const string FontIsBold = @"FontIsBold";
        public const string FontIsItalic = @"FontIsItalic";
        public const string FontName = @"FontName";
        public const string FontSize = @"FontSize";

        public const string Format = @"Format";

        public const string GroupByControl = @"GroupByControl";
        public const string GroupName = @"GroupName";

        public const string HasPermission = @"HasPermission";

        /// <summary>
        /// Header, HeaderLabel, HeaderStyle and HideHeader are four separate keys; HideHeader does
        /// not start with Header.
        /// </summary>
        public const string Header = @"Header";
        public const string HeaderLabel = @"HeaderLabel";
        public const string HeaderStyle = @"HeaderStyle";

        public const string Height = @"Height";

        public const string HideHeader = @"HideHeader";

        public const string HoverText = @"HoverText";

        public const string Id = @"Id";

        public const string Image = @"Image";
        public const string ImageSourceUri = @"ImageSourceUri";

        public const string IsAnchorable = @"IsAnchorable";

        public const string IsCloseable = @"IsCloseable";
        public const string IsCollapsable = @"IsCollapsable";
        public const string IsCollapsed = @"IsCollapsed";
        public const string IsDefault = @"IsDefault";
        public const string IsDraggable = @"IsDraggable";

        public const string IsEditable = @"IsEditable";

        public const string IsEnabled = @"IsEnabled";

        public const string IsMovable = @"IsMovable";

        public const string IsExpandable = @"IsExpandable";

        /// <summary>
        /// IsRequired and IsVisible share their text with the DataTagXml members of the same names.
        /// </summary>
        public const string IsRequired = @"IsRequired";

        public const string IsResizable = @"IsResizable";

        public const string IsSingleEntity = @"IsSingleEntity";

        public const string IsVisible = @"IsVisible";

        public const string IsWindow =  @"IsWindow";

        public const string Key = @"Key";

        public const string Label = @"Label";

        /// <summary>
        /// The LabelSuffix keys mirror DataSource, DataSourceField and Format with a prefix. Their
        /// texts differ, so neither set stands in for the other.
        /// </summary>
        public const string LabelSuffixDataSource = @"LabelSuffixDataSource";
        public const string LabelSuffixDataSourceField = @"LabelSuffixDataSourceField";
        public const string LabelSuffixFormat = @"LabelSuffixFormat";

        public const string LabelWidth =  @"LabelWidth";

        public const string Link = @"Link";

        public const string ListSectionIsEnabled = @"ListSectionIsEnabled";

        public const string ListContext = @"ListContext";

        /// <summary>
        /// LookupDataSourceParams ends in Params, while DataSourceParameters and
        /// ItemsDataSourceParameters end in Parameters, so a key built by appending one suffix will
        /// not match the other.
        /// </summary>
        public const string LookupDataSource = @"LookupDataSource";
        public const string LookupDataSourceParams = @"LookupDataSourceParams";

        public const string LookupListId = @"LookupListId";

        /// <summary>
        /// Margin is one key and each side has its own, so these are five separate strings.
        /// </summary>
        public const string Margin = @"Margin";
        public const string MarginBottom = @"MarginBottom";
        public const string MarginLeft = @"MarginLeft";
        public const string MarginRight = @"MarginRight";
        public const string MarginTop = @"MarginTop";

        /// <summary>
        /// Size limits are spread out: MaxLength and MaxWidth here, and MaxDecimalPlaces,
        /// MaxHeight, MaxValue, MinHeight, MinValue and MinWidth near the end of the class.
        /// </summary>
        public const string MaxLength = @"MaxLength";
        public const string MaxWidth = @"MaxWidth";

        public const string Menu = @"Menu";

        public const string MenuItem = @"MenuItem";
        public const string MenuItemSection = @"MenuItemSection";
        public const string MenuItemSections = @"MenuItemSections";

        /// <summary>
        /// This is the only member whose text differs from its name: it holds "ModelClass". Any
        /// match must use that text, while ViewClass holds "ViewClass".
        /// </summary>
        public const string ViewModelClass = @"ModelClass";

        public const string Name = @"Name";

        public const string None = @"None";

        public const string Order = @"Order";

        public const string OpenItemSectionIsEnabled = @"OpenItemSectionIsEnabled";

        public const string Operation = @"Operation";

        public const string Parameters = @"Parameters";

        public const string ParentAppName = @"ParentAppName";

        public const string PartitionExplorer = @"PartitionExplorer";

        public const string Permission = @"Permission";

        /// <summary>
        /// Same text as the Ref members of ActionXml, EventXml, EntityActionXml and
        /// EntityActionListXml.
        /// </summary>
        public const string Ref = @"Ref";

        public const string RefreshAction = @"RefreshAction";

        public const string Region = @"Region";
        public const string Regions = @"Regions";

        public const string ResourceSectionIsEnabled = @"ResourceSectionIsEnabled";

        public const string RadioGroupName = @"RadioGroupName";

        public const string Row = @"Row";

        public const string RowSpan = @"RowSpan";
        
        public const string Scroll =  @"Scroll";

        /// <summary>
        /// Scope is distinct from ActionScope, SelectActionScope and CellChangedActionScope, and
        /// has the same text as ActionXml.Scope.
        /// </summary>
        public const string Scope =  @"Scope";  

        public const string SearchControl = @"SearchControl";

        public const string SelectAction = @"SelectAction";
        public const string SelectActionParameters = @"SelectActionParameters";

        public const string SelectActionScope = @"SelectActionScope";

        public const string SelectMode = @"SelectMode";

        public const string ShowGridLines = @"ShowGridLines";

        public const string ShowCurrentListInTitle = @"ShowCurrentListInTitle";
        public const string ShowCurrentListItemInTitle = @"ShowCurrentListItemInTitle";

        public const string SortAction = @"SortAction";

        /// <summary>
        /// SourceAction matches EventXml.SourceAction, and TargetAction below matches
        /// TargetActionXml.TargetAction; EventXml's TargetActions is the plural and a different
        /// string.
        /// </summary>
        public const string SourceAction = @"SourceAction";

        public const string Style =  @"Style";
        public const string Styles =  @"Styles";

        public const string Target = @"Target";

        public const string TargetControlType = @"TargetControlType";

        public const string TargetAction = @"TargetAction";

        public const string TargetType = @"TargetType";

        /// <summary>
        /// Type, TargetType, TargetControlType, ColumnType, FieldType, FileType, ViewType and
        /// CurrencyType are all separate keys; Type alone equals none of the prefixed ones.
        /// </summary>
        public const string Type= @"Type";


        public const string ValidateUnresolvedAsEmail = @"ValidateUnresolvedAsEmail";

        public const string Value =  @"Value";

        public const string View = @"View";

        /// <summary>
        /// ValueIsEmpty and ValueIsNull are distinct keys with distinct text, so one does not cover
        /// the other.
        /// </summary>
        public const string ValueIsEmpty =  @"ValueIsEmpty";
        
        public const string ValueIsNull =  @"ValueIsNull";

        public const string ViewClass = @"ViewClass";

        public const string ViewLabel =  @"ViewLabel";

        public const string ViewName = @"ViewName";

        /// <summary>
        /// Inside ControlXml the simple name ViewType means this string, not the ViewType enum of
        /// the same namespace, so code in this class must qualify the enum.
        /// </summary>
        public const string ViewType =  @"ViewType";

        public const string Visible =  @"Visible";  

        public const string VisibleWhen =  @"VisibleWhen";

        public const string Width = @"Width";

        public const string Workspace = @"Workspace";
        /// <summary>
        /// The configuration keys differ in form: AppConfiguration also has a plural,
        /// ControlConfigurations exists only as a plural, and WorkspaceConfiguration only as a
        /// singular.
        /// </summary>
        public const string WorkspaceConfiguration = @"WorkspaceConfiguration";

        public const string StretchColumnNumber = @"StretchColumnNumber";

        public const string Lines = @"Lines";
    

        /// <summary>
        /// A second alphabetical group runs from Add to When; before adding a key, search both
        /// groups, since a new member repeating an existing text compiles without error.
        /// </summary>
        public const string Add = @"Add";

        public const string AutomationId = @"AutomationId";

        public const string Behaviors = @"Behaviors";

        public const string Cardinality = @"Cardinality";

        public const string CultureTemplates = @"CultureTemplates";

        public const string CurrencyType = @"CurrencyType";

        public const string DataSourceDirtyMessage = @"DataSourceDirtyMessage";

        public const string DataSourceFields = @"DataSourceFields";

        public const string DataSourceSortField = @"DataSourceSortField";

        public const string DisplayHint = @"DisplayHint";

        public const string DomainKey = @"DomainKey";

        public const string DomainPartitionId = @"DomainPartitionId";

        public const string DomainShareId = @"DomainShareId";

        public const string EnabledDomainKey = @"EnabledDomainKey";

        public const string EnabledWhen = @"EnabledWhen";

        public const string FilterInvalidAttribute = @"FilterInvalidAttribute";

        /// <summary>
        /// HostHooks and HostScript share their text with ActionXml.HostHooks and
        /// ActionXml.HostScript.
        /// </summary>
        public const string HostHooks = @"HostHooks";

        public const string HostScript = @"HostScript";

        public const string IsActionable = @"IsActionable";

        public const string IsMultiLine = @"IsMultiLine";

        public const string IsMultipleCurrencyOnly = @"IsMultipleCurrencyOnly";

        public const string IsTabStop = @"IsTabStop";

        /// <summary>
        /// The three Items keys mirror DataSource, DataSourceField and DataSourceParameters with an
        /// Items prefix, and their texts differ from those.
        /// </summary>
        public const string ItemsDataSource = @"ItemsDataSource";

        public const string ItemsDataSourceField = @"ItemsDataSourceField";

        public const string ItemsDataSourceParameters = @"ItemsDataSourceParameters";

        public const string LookupParent = @"LookupParent";

        public const string MaxDecimalPlaces = @"MaxDecimalPlaces";

        public const string MaxHeight = @"MaxHeight";

        public const string MaxValue = @"MaxValue";

        public const string MenuItems = @"MenuItems";

        public const string MinHeight = @"MinHeight";

        public const string MinValue = @"MinValue";

        public const string MinWidth = @"MinWidth";

        public const string Path = @"Path";

        /// <summary>
        /// PreActions matches ActionXml.PreActions. SelectActions is a plural, separate from the
        /// singular SelectAction used here and in SelectActionXml.
        /// </summary>
        public const string PreActions = @"PreActions";

        public const string ProjectDirectoryContactsAvailable = @"ProjectDirectoryContactsAvailable";

        public const string SelectActions = @"SelectActions";

        public const string Settings = @"Settings";

        /// <summary>
        /// ShowDataSourceDirtyMessage and DataSourceDirtyMessage are separate keys with separate
        /// text.
        /// </summary>
        public const string ShowDataSourceDirtyMessage = @"ShowDataSourceDirtyMessage";

        public const string Sortable = @"Sortable";

        public const string TabIndex = @"TabIndex";

        public const string TextAlignment = @"TextAlignment";

        /// <summary>
        /// Same text as SelectActionXml.When.
        /// </summary>
        public const string When = @"When";
    }
}
