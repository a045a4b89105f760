using alnevan.galnelio.condition;
using alnevan.galnelio.hook;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;
using Permission = alnevan.galnelio.permission.Permission;
using alnevan.galnelio.script;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.ui.loader;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Serializable description of one screen element. Sub-elements in Controls and Header are full
    /// Control instances, so a form is a tree whose nodes all share this shape. Most collection
    /// properties are created empty on first read, so reading one never yields null unless null was
    /// assigned through the setter.
    /// </summary>
    public class Control : INotifyPropertyChanged
    {
        #region member variables

        private BehaviorCollection _behaviors;
        private Action _action;
        private List<Action> _actions;
        private string _automationId;
        private List<Action> _preActions;
        private string _addText;
        private string _alternateRowColor;
        private List<CultureTemplate> _cultureTemplates;
        private common.BooleanType _autoSave;
        private string _baseUrl;
        private CurrencyType _currencyType;
        private common.BooleanType _multipleCurrencyOnly;
        private HorizontalAlignment _textAlignment;
        private string _behavior;
        private entity.Cardinality _cardinality;
        private Action _cellChangedAction;
        private List<Control> _controls;
        private string _dataTag;
        private string _customDisplayLabel;
        private string _customReturnAttribute;
        private string _dataSource;
        private string _dataSourceField;
        private List<DataSourceField> _dataSourceFields;
        private string _dataSourceSortField;
        private ParameterCollection _dataSourceParameters;
        private string _dataViewName;
        private List<string> _enabledDomainKey;
        private string _domainKey;
        private string _domainShareId;
        private string _domainPartitionId;
        private Action _doubleClickAction;
        private List<condition.Conditional> _enabledWhen;
        private string _entityDef;
        private List<Event> _events;
        private string _exportDataSourceName;
        private FieldControlType _fieldType;
        private string _fileType;
        private string _filterControlName;
        private string _filterInvalidAttribute;
        private string _format;
        private string _groupByControlName;
        private Control _header;
        private string _headerLabel;
        private Style _headerStyle;
        private common.BooleanType _hideHeader;
        private ScriptSettings _hostScript;
        private List<HostHook> _hostHooks;
        private string _hoverText;
        private ControlId _id;
        private string _image;
        private string _imageSourceUri;
        private common.BooleanType _isActionable;
        private common.BooleanType _isCollapsed;
        private common.BooleanType _isCollapsible;
        private common.BooleanType _isDefault;
        private common.BooleanType _isDraggable;
        private common.BooleanType _isEditable;
        private common.BooleanType _isEnabled;
        private common.BooleanType _isMultiLine;
        private common.BooleanType _isRequired;
        private common.BooleanType _isSortable;
        private common.BooleanType _isTabStop;
        private common.BooleanType _isVisible;
        private common.BooleanType _projectDirectoryContactsAvailable;
        private string _itemsDataSource;
        private string _itemsDataSourceField;
        private ParameterCollection _itemsDataSourceParameters;
        private string _labelSuffixDataSource;
        private string _labelSuffixDataSourceField;
        private string _labelSuffixFormat;
        private double _labelWidth;
        private long _lines;
        private LoadActions _loadActions;
        private string _lookupDataSource;
        private string _lookupParent;
        private string _lookupDataSourceParams;
        private long _maxHeight;
        private long _maxLength;
        private int _maxDecimalPlaces;
        private decimal _maxValue;
        private long _maxWidth;
        private Menu _menu;
        private long _minHeight;
        private long _minWidth;
        private decimal _minValue;
        private int _order;
        private ParameterCollection _parameters;
        private alnevan.galnelio.permission.Permission _permission;
        private alnevan.galnelio.permission.Permission _viewPermission;
        private alnevan.galnelio.permission.Permission _editPermission;
        private Position _position;
        private string _radioGroupName;
        private ScrollType _scroll;
        private string _searchControlName;
        private Action _selectAction;
        private List<SelectAction> _selectActions;
        private string _selectMode;
        private ControlSettings _settings;
        private common.BooleanType _showGridLines;
        private string _dataSourceDirtyMessage;
        private common.BooleanType _showDataSourceDirtyMessage;
        private Action _sortAction;
        private long _stretchColumnNumber;
        private Style _style;
        private int _tabIndex;
        private string _type;
        private common.BooleanType _validateUnresolvedAsEmail;
        private List<Validation> _validations;
        private string _value;
        private string _viewClass;
        private string _viewLabel;
        private string _viewModelClass;
        private string _viewName;
        private ViewType _viewType;
        private List<condition.Conditional> _visibleWhen;
        private string _path;
        private DisplayHintType _displayHint;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Control"/> class.
        /// </summary>
        public Control()
        {
            // Id and Parameters are set up front; every other reference member stays null until
            // its getter is read or a value is assigned.
            Id = new ControlId();
            Parameters = new ParameterCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Control"/> class.
        /// </summary>
        /// <param name="control">Control to copy</param>
        public Control(Control control)
        {
            // Scalar and string members are assigned directly. Strings are immutable and the
            // remaining values are enums or numbers, so sharing them with the source cannot link
            // the two controls.
            AddText = control.AddText;
            AlternateRowColor = control.AlternateRowColor;
            AutoSave = control.AutoSave;
            BaseUrl = control.BaseUrl;
            Behavior = control.Behavior;
            Cardinality = control.Cardinality;
            CustomDisplayLabel = control.CustomDisplayLabel;
            CustomReturnAttribute = control.CustomReturnAttribute;
            DataSource = control.DataSource;
            DataSourceField = control.DataSourceField;
            DataSourceSortField = control.DataSourceSortField;
            DataTag = control.DataTag;
            DataViewName = control.DataViewName;
            DomainKey = control.DomainKey;
            DomainShareId = control.DomainShareId;
            DomainPartitionId = control.DomainPartitionId;
            EntityDef = control.EntityDef;
            ExportDataSourceName = control.ExportDataSourceName;
            FieldType = control.FieldType;
            FileType = control.FileType;
            FilterControlName = control.FilterControlName;
            FilterInvalidAttribute = control.FilterInvalidAttribute;
            Format = control.Format;
            GroupByControlName = control.GroupByControlName;
            HeaderLabel = control.HeaderLabel;
            HideHeader = control.HideHeader;
            HoverText = control.HoverText;
            Image = control.Image;
            ImageSourceUri = control.ImageSourceUri;
            IsActionable = control.IsActionable;
            IsCollapsed = control.IsCollapsed;
            IsCollapsible = control.IsCollapsible;
            IsDefault = control.IsDefault;
            IsDraggable = control.IsDraggable;
            IsEditable = control.IsEditable;
            IsEnabled = control.IsEnabled;
            IsMultiLine = control.IsMultiLine;
            IsRequired = control.IsRequired;
            IsSortable = control.IsSortable;
            IsTabStop = control.IsTabStop;
            IsVisible = control.IsVisible;
            ItemsDataSource = control.ItemsDataSource;
            ItemsDataSourceField = control.ItemsDataSourceField;
            LabelSuffixDataSource = control.LabelSuffixDataSource;
            LabelSuffixDataSourceField = control.LabelSuffixDataSourceField;
            LabelSuffixFormat = control.LabelSuffixFormat;
            LabelWidth = control.LabelWidth;
            Lines = control.Lines;
            LookupDataSource = control.LookupDataSource;
            LookupDataSourceParams = control.LookupDataSourceParams;
            LookupParent = control.LookupParent;
            MaxHeight = control.MaxHeight;
            MaxLength = control.MaxLength;
            MaxDecimalPlaces = control.MaxDecimalPlaces;
            MaxValue = control.MaxValue;
            MinValue = control.MinValue;
            MaxWidth = control.MaxWidth;
            MinHeight = control.MinHeight;
            MinWidth = control.MinWidth;
            Order = control.Order;
            ProjectDirectoryContactsAvailable = control.ProjectDirectoryContactsAvailable;
            RadioGroupName = control.RadioGroupName;
            Scroll = control.Scroll;
            SearchControlName = control.SearchControlName;
            SelectMode = control.SelectMode;
            ShowGridLines = control.ShowGridLines;
            ShowDataSourceDirtyMessage = control.ShowDataSourceDirtyMessage;
            DataSourceDirtyMessage = control.DataSourceDirtyMessage;
            StretchColumnNumber = control.StretchColumnNumber;
            // This reads this instance's IsTabStop, already copied from the source above, so
            // TabIndex is copied only when the source is a tab stop. Otherwise TabIndex stays 0.
            // This line must stay after the IsTabStop assignment, or the test would always see the
            // default value.
            if (IsTabStop == common.BooleanType.True)
            {
                TabIndex = control.TabIndex;
            }
            Type = control.Type;
            ValidateUnresolvedAsEmail = control.ValidateUnresolvedAsEmail;
            Value = control.Value;
            ViewClass = control.ViewClass;
            ViewLabel = control.ViewLabel;
            ViewModelClass = control.ViewModelClass;
            ViewName = control.ViewName;
            ViewType = control.ViewType;
            Path = control.Path;
            DisplayHint = control.DisplayHint;
            AutomationId = control.AutomationId;
            CurrencyType = control.CurrencyType;
            IsMultipleCurrencyOnly = control.IsMultipleCurrencyOnly;
            TextAlignment = control.TextAlignment;

            // Every reference member from here on is rebuilt through its own copy constructor.
            // Editing the copy's actions, children, conditions or permissions then leaves the
            // source untouched.
            if (control.Action != null)
            {
                Action = new Action(control.Action);
            }

            // The private field is read, not the Actions property, so copying does not create an
            // empty list on the source. An empty source list leaves this field null; the getter
            // later hands back a fresh empty list, which reads the same.
            if (control._actions?.Any() == true)
            {
                _actions = new List<Action>();
                foreach (var action in control._actions)
                {
                    _actions.Add(new Action(action));
                }
            }

            if (control._preActions?.Any() == true)
            {
                _preActions = new List<Action>();
                foreach (var action in control._preActions)
                {
                    _preActions.Add(new Action(action));
                }
            }

            if (control.CellChangedAction != null)
            {
                CellChangedAction = new Action(control.CellChangedAction);
            }

            // Child controls go through this same constructor, so the whole subtree is
            // deep-copied. Copying depth equals the tree depth, so each nested level adds one
            // constructor frame.
            if (control._controls?.Any() == true)
            {
                _controls = new List<Control>();
                foreach (var childControl in control._controls)
                {
                    _controls.Add(new Control(childControl));
                }
            }

            if (control.DoubleClickAction != null)
            {
                DoubleClickAction = new Action(control.DoubleClickAction);
            }

            if (control._enabledWhen?.Any() == true)
            {
                _enabledWhen = new List<condition.Conditional>();
                foreach (var ev in control._enabledWhen)
                {
                    _enabledWhen.Add(new condition.Conditional(ev));
                }
            }

            if (control._events?.Any() == true)
            {
                _events = new List<Event>();
                foreach (var ev in control._events)
                {
                    _events.Add(new Event(ev));
                }
            }

            // Header is itself a Control and is deep-copied the same way as the child controls.
            if (control.Header != null)
            {
                Header = new Control(control.Header);
            }

            if (control.HeaderStyle != null)
            {
                HeaderStyle = new Style(control.HeaderStyle);
            }

            // Id is always replaced by a copy, never shared. The source is expected to have a
            // non-null Id here, which the default constructor guarantees.
            Id = new ControlId(control.Id);

            // The null test reads the field, but the copy reads the LoadActions property. Once the
            // field is non-null the getter returns it unchanged, so both read the same object.
            if (control._loadActions != null)
            {
                _loadActions = new LoadActions(control.LoadActions);
            }

            if (control.Menu != null)
            {
                Menu = new Menu(control.Menu);
            }

            if (control.Permission != null)
            {
                Permission = new Permission(control.Permission);
            }

            if (control.ViewPermission != null)
            {
                ViewPermission = new Permission(control.ViewPermission);
            }

            if (control.EditPermission != null)
            {
                EditPermission = new Permission(control.EditPermission);
            }

            if (control.Position != null)
            {
                Position = new Position(control.Position);
            }

            if (control._selectActions?.Any() == true)
            {
                _selectActions = new List<SelectAction>();
                foreach (var selectAction in control._selectActions)
                {
                    _selectActions.Add(new SelectAction(selectAction));
                }
            }

            if (control.SelectAction != null)
            {
                SelectAction = new Action(control.SelectAction);
            }

            // Settings is passed to the helper even when the source's value is null; handling null
            // is left to ControlSettingsHelper.Copy.
            Settings = ControlSettingsHelper.Copy(control.Settings);

            if (control.SortAction != null)
            {
                SortAction = new Action(control.SortAction);
            }

            if (control.Style != null)
            {
                Style = new Style(control.Style);
            }

            if (control._validations?.Any() == true)
            {
                _validations = new List<Validation>();
                foreach (var validation in control._validations)
                {
                    _validations.Add(new Validation(validation));
                }
            }

            if (control._visibleWhen?.Any() == true)
            {
                _visibleWhen = new List<condition.Conditional>();
                foreach (var ev in control._visibleWhen)
                {
                    _visibleWhen.Add(new condition.Conditional(ev));
                }
            }

            // Parameter collections are copied only when non-empty. An empty source collection
            // therefore leaves the copy's field null, and the getter later creates a new empty
            // collection.
            if (control._dataSourceParameters?.Any() == true)
            {
                _dataSourceParameters = new ParameterCollection(control._dataSourceParameters);
            }

            if (control._itemsDataSourceParameters?.Any() == true)
            {
                _itemsDataSourceParameters = new ParameterCollection(control._itemsDataSourceParameters);
            }

            if (control._parameters?.Any() == true)
            {
                _parameters = new ParameterCollection(control._parameters);
            }

            if (control._hostScript != null)
            {
                _hostScript = new ScriptSettings(control._hostScript);
            }

            if (control._hostHooks?.Any() == true)
            {
                _hostHooks = new List<HostHook>();
                foreach (var hostHook in control._hostHooks)
                {
                    _hostHooks.Add(new HostHook(hostHook));
                }
            }

            if (control._dataSourceFields?.Any() == true)
            {
                _dataSourceFields = new List<DataSourceField>();
                foreach (var field in control._dataSourceFields)
                {
                    _dataSourceFields.Add(new DataSourceField(field));
                }
            }
            // Only the behaviors' property bag is copied, into a new PropertyCollection that is
            // then wrapped in a new BehaviorCollection.
            if (control._behaviors?.Any() == true)
            {
                _behaviors = new BehaviorCollection(new alnevan.galnelio.property.PropertyCollection(control._behaviors.Properties));
            }
            // This list is copied when the source list exists, even if it is empty, unlike the
            // other lists, which are copied only when they hold items. An empty source list
            // therefore gives an empty list here, not null.
            if (control._cultureTemplates != null)
            {
                this._cultureTemplates = new List<CultureTemplate>();
                foreach (CultureTemplate ct in control._cultureTemplates)
                {
                    this._cultureTemplates.Add(new CultureTemplate(ct));
                }
            }
            // Items are appended through the EnabledDomainKey getter, which creates the list on
            // first use. Strings are copied by reference, which is harmless because strings are
            // immutable.
            if (control._enabledDomainKey?.Any() == true)
            {
                foreach (var domainKey in control.EnabledDomainKey)
                {
                    EnabledDomainKey.Add(domainKey);
                }
            }
        }


        #endregion

        /// <summary>
        /// Treats DisplayHint as a set of flags and returns true only when every bit of hint is
        /// present. Example: if DisplayHint holds bits 1 and 4, a hint of 1 gives true, while a
        /// hint of 1|2 gives false because bit 2 is missing. A hint of 0 always gives true.
        /// </summary>
        public bool CheckDisplayHint(DisplayHintType hint)
        {
            return (DisplayHint & hint) == hint;
        }

        /// <summary>
        /// The collection is created on first read, named after ControlXml.Behaviors, so
        /// callers can add to it without a null check. Assigning null brings that lazy creation
        /// back on the next read.
        /// </summary>
        public BehaviorCollection Behaviors {
            get
            {
                if (_behaviors == null)
                {
                    _behaviors = new BehaviorCollection(ControlXml.Behaviors);
                }

                return _behaviors;
            }
            set
            {
                _behaviors = value;
            }
        }

        /// <summary>
        /// Gets or sets action associated with the control.
        /// </summary>
        public Action Action
        {
            get
            {
                return _action;
            }

            set
            {
                _action = value;
            }
        }

        /// <summary>
        /// Gets actions associated with the control.
        /// </summary>
        public List<Action> Actions
        {
            // Created on first read, so serializers and callers can append directly. A list
            // assigned here is shared with the caller, not copied.
            get
            {
                if (_actions == null)
                {
                    _actions = new List<Action>();
                }

                return _actions;
            }

            set
            {
                _actions = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating the UI automation ID of the control.
        /// </summary>
        public string AutomationId
        {
            get
            {
                return _automationId;
            }

            set
            {
                _automationId = value;
            }
        }

        /// <summary>
        /// Gets actions associated with the control.
        /// </summary>
        public List<Action> PreActions
        {
            // Same lazy creation as Actions. A list assigned here is used as given.
            get
            {
                if (_preActions == null)
                {
                    _preActions = new List<Action>();
                }

                return _preActions;
            }

            set
            {
                _preActions = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating the overridden the native Table control’s Add function.
        /// If set, a MenuItem in the table header toolbar will be inserted with this text.
        /// Available only for Table and DataGrid controls.of the control.
        /// </summary>
        public string AddText
        {
            get
            {
                return _addText;
            }

            set
            {
                _addText = value;
            }
        }

        /// <summary>
        /// Gets or sets the alternate row color.
        /// </summary>
        public string AlternateRowColor
        {
            get
            {
                return _alternateRowColor;
            }

            set
            {
                _alternateRowColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the CultureTemplates.
        /// </summary>
        public List<CultureTemplate> CultureTemplates
        {
            // Lazily created. The copy constructor copies this list whenever it exists, even if it
            // is empty.
            get
            {
                if (_cultureTemplates == null)
                {
                    _cultureTemplates = new List<CultureTemplate>();
                }

                return _cultureTemplates;
            }

            set
            {
                _cultureTemplates = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control should automatically be saved.
        /// </summary>
        public common.BooleanType AutoSave
        {
            get
            {
                return _autoSave;
            }

            set
            {
                _autoSave = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether or not the image uses a base URL.
        /// </summary>
        public string BaseUrl
        {
            get
            {
                return _baseUrl;
            }

            set
            {
                _baseUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing currency type.
        /// </summary>
        public CurrencyType CurrencyType
        {
            get
            {
                return _currencyType;
            }

            set
            {
                _currencyType = value;
            }
        }

        /// <summary>
        /// whether the control is set to use only mulutiple currency project
        /// </summary>
        public common.BooleanType IsMultipleCurrencyOnly
        {
            get
            {
                return _multipleCurrencyOnly;
            }

            set
            {
                _multipleCurrencyOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the left label used in FIELD controls. Default value is Left.
        /// </summary>
        public HorizontalAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }

            set
            {
                _textAlignment = value;
            }
        }


        /// <summary>
        /// Gets or sets value specifing CSS styles.
        /// </summary>
        public string Behavior
        {
            get
            {
                return _behavior;
            }

            set
            {
                _behavior = value;
            }
        }

        /// <summary>
        /// Gets or sets value when part of repeating group should the control repeat.
        /// </summary>
        public entity.Cardinality Cardinality
        {
            get
            {
                return _cardinality;
            }

            set
            {
                _cardinality = value;
            }
        }

        /// <summary>
        /// Gets or sets CellChangedAction.
        /// CellChangedAction should fire when the Data Grid Cell gets changed.
        /// </summary>
        public Action CellChangedAction
        {
            get
            {
                return _cellChangedAction;
            }

            set
            {
                _cellChangedAction = value;
            }
        }

        /// <summary>
        /// Gets or sets sub-controls within the control.
        /// </summary>
        public List<Control> Controls
        {
            // Child controls; created empty on first read. Assigning a list makes this control
            // share that list with whoever holds it.
            get
            {
                if (_controls == null)
                {
                    _controls = new List<Control>();
                }

                return _controls;
            }

            set
            {
                _controls = value;
            }
        }

        /// <summary>
        /// Gets or sets control data tag.
        /// </summary>
        public string DataTag
        {
            get
            {
                return _dataTag;
            }

            set
            {
                _dataTag = value;
            }
        }

        /// <summary>
        /// Custom Display label used to populate the label in the data grid.
        /// </summary>
        public string CustomDisplayLabel
        {
            get
            {
                return _customDisplayLabel;
            }

            set
            {
                _customDisplayLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets name of custom return attribute the control should use.
        /// </summary>
        public string CustomReturnAttribute
        {
            get
            {
                return _customReturnAttribute;
            }

            set
            {
                _customReturnAttribute = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the data source for the control.
        /// </summary>
        public string DataSource
        {
            get
            {
                return _dataSource;
            }

            set
            {
                _dataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets field in the data source to use for the control.
        /// </summary>
        public string DataSourceField
        {
            get
            {
                return _dataSourceField;
            }

            set
            {
                _dataSourceField = value;
            }
        }

        /// <summary>
        /// Gets fields to use for the control.
        /// </summary>
        public List<DataSourceField> DataSourceFields
        {
            // Lazily created; an assigned list is used as given.
            get
            {
                if (_dataSourceFields == null)
                {
                    _dataSourceFields = new List<DataSourceField>();
                }

                return _dataSourceFields;
            }

            set
            {
                _dataSourceFields = value;
            }
        }

        /// <summary>
        /// Gets or sets field in the data source to use for sorting.
        /// </summary>
        public string DataSourceSortField
        {
            get
            {
                return _dataSourceSortField;
            }

            set
            {
                _dataSourceSortField = value;
            }
        }

        /// <summary>
        /// Gets parameters for data source.
        /// </summary>
        public ParameterCollection DataSourceParameters
        {
            // Lazily created on read, so an unset value reads as an empty collection rather than
            // null.
            get
            {
                if (_dataSourceParameters == null)
                {
                    _dataSourceParameters = new ParameterCollection();
                }

                return _dataSourceParameters;
            }

            set
            {
                _dataSourceParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets view name to populate the control.
        /// </summary>
        public string DataViewName
        {
            get
            {
                return _dataViewName;
            }

            set
            {
                _dataViewName = value;
            }
        }


        /// <summary>
        /// Gets or sets value indicating the enabled domain key
        /// </summary>
        public List<string> EnabledDomainKey
        {
            // Created on first read through the null-coalescing assignment; the copy constructor
            // relies on this when it appends.
            get
            {
                return _enabledDomainKey ?? (_enabledDomainKey = new List<string>());
            }

            set
            {
                _enabledDomainKey = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating the domain key.
        /// </summary>
        public string DomainKey
        {
            get
            {
                return _domainKey;
            }

            set
            {
                _domainKey = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating the domain share id
        /// </summary>
        public string DomainShareId
        {
            get
            {
                return _domainShareId;
            }

            set
            {
                _domainShareId = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating the domain partition id
        /// </summary>
        public string DomainPartitionId
        {
            get
            {
                return _domainPartitionId;
            }

            set
            {
                _domainPartitionId = value;
            }
        }

        /// <summary>
        /// Gets or sets Double Click action.
        /// </summary>
        public Action DoubleClickAction
        {
            get
            {
                return _doubleClickAction;
            }

            set
            {
                _doubleClickAction = value;
            }
        }

        /// <summary>
        /// Gets values indicating when the control is enabled.
        /// </summary>
        public List<condition.Conditional> EnabledWhen
        {
            // Lazily created. An empty list and an unset one read the same from outside.
            get
            {
                if (_enabledWhen == null)
                {
                    _enabledWhen = new List<condition.Conditional>();
                }

                return _enabledWhen;
            }

            set
            {
                _enabledWhen = value;
            }
        }

        /// <summary>
        /// Gets or sets value for entity type used by repeating groups to specify model for items in list.
        /// </summary>
        public string EntityDef
        {
            get
            {
                return _entityDef;
            }

            set
            {
                _entityDef = value;
            }
        }

        /// <summary>
        /// Gets or sets the controls for event handlers.
        /// </summary>
        public List<Event> Events
        {
            // Lazily created; an assigned list is used as given.
            get
            {
                if (_events == null)
                {
                    _events = new List<Event>();
                }

                return _events;
            }

            set
            {
                _events = value;
            }
        }

        /// <summary>
        /// Gets or sets name of a data source the control should be populated with for export operation.
        /// </summary>
        public string ExportDataSourceName
        {
            get
            {
                return _exportDataSourceName;
            }

            set
            {
                _exportDataSourceName = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating what format should this control use for text.
        /// </summary>
        public FieldControlType FieldType
        {
            get
            {
                return _fieldType;
            }

            set
            {
                _fieldType = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating file type for FileUploadIconButtonHtmlControlType.
        /// </summary>
        public string FileType
        {
            get
            {
                return _fileType;
            }

            set
            {
                _fileType = value;
            }
        }

        /// <summary>
        /// Gets or sets name of filter control to apply.
        /// </summary>
        public string FilterControlName
        {
            get
            {
                return _filterControlName;
            }

            set
            {
                _filterControlName = value;
            }
        }

        /// <summary>
        /// Gets or sets name of attribute of invalid filter settings.
        /// </summary>
        public string FilterInvalidAttribute
        {
            get
            {
                return _filterInvalidAttribute;
            }

            set
            {
                _filterInvalidAttribute = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the format for control's value.
        /// </summary>
        public string Format
        {
            get
            {
                return _format;
            }

            set
            {
                _format = value;
            }
        }

        /// <summary>
        /// Gets or sets name of group by control to apply to dataset.
        /// </summary>
        public string GroupByControlName
        {
            get
            {
                return _groupByControlName;
            }

            set
            {
                _groupByControlName = value;
            }
        }

        /// <summary>
        /// Gets or sets Header control.
        /// </summary>
        public Control Header
        {
            get
            {
                return _header;
            }

            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// Gets or sets header label for the whole control.
        /// </summary>
        public string HeaderLabel
        {
            get
            {
                return _headerLabel;
            }

            set
            {
                _headerLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the style of the header.
        /// </summary>
        public Style HeaderStyle
        {
            get
            {
                return _headerStyle;
            }

            set
            {
                _headerStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the header is hidden.
        /// </summary>
        public common.BooleanType HideHeader
        {
            get
            {
                return _hideHeader;
            }

            set
            {
                _hideHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets host script.
        /// </summary>
        public ScriptSettings HostScript
        {
            // Reading this creates a default ScriptSettings when none is set, so a later copy will
            // see a non-null host script and copy it.
            get
            {
                if (_hostScript == null)
                {
                    _hostScript = new ScriptSettings();
                }

                return _hostScript;
            }

            set
            {
                _hostScript = value;
            }
        }

        /// <summary>
        /// Gets Host Hooks.
        /// </summary>
        public List<HostHook> HostHooks
        {
            // Lazily created; an assigned list is used as given.
            get
            {
                if (_hostHooks == null)
                {
                    _hostHooks = new List<HostHook>();
                }

                return _hostHooks;
            }

            set
            {
                _hostHooks = value;
            }
        }

        /// <summary>
        /// Gets or sets the hover text that appears when the mouse is over the control.
        /// </summary>
        public string HoverText
        {
            get
            {
                return _hoverText;
            }

            set
            {
                _hoverText = value;
            }
        }

        /// <summary>
        /// Gets or sets unique control id.
        /// </summary>
        public ControlId Id
        {
            // The default constructor sets a new ControlId, and the copy constructor copies it.
            // Assigning null here would break copying, because the copy constructor reads Id
            // without a null check.
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to image to be loaded in to the current control.
        /// Only applies to Icon, Button and ImageView control types.
        /// </summary>
        public string Image
        {
            get
            {
                return _image;
            }

            set
            {
                _image = value;
            }
        }

        /// <summary>
        /// Gets or sets Image SourceUri
        /// </summary>
        public string ImageSourceUri
        {
            get
            {
                return _imageSourceUri;
            }

            set
            {
                _imageSourceUri = value;
            }
        }

        /// <summary>
        /// Gets or sets whether control is actionable.
        /// </summary>
        public common.BooleanType IsActionable
        {
            get
            {
                return _isActionable;
            }

            set
            {
                _isActionable = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is initally collapsed.
        /// </summary>
        public common.BooleanType IsCollapsed
        {
            get
            {
                return _isCollapsed;
            }

            set
            {
                _isCollapsed = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is collapsible.
        /// </summary>
        public common.BooleanType IsCollapsible
        {
            get
            {
                return _isCollapsible;
            }

            set
            {
                _isCollapsible = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is default.
        /// </summary>
        public common.BooleanType IsDefault
        {
            get
            {
                return _isDefault;
            }

            set
            {
                _isDefault = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is draggable.
        /// </summary>
        public common.BooleanType IsDraggable
        {
            get
            {
                return _isDraggable;
            }

            set
            {
                _isDraggable = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is to be edited
        /// </summary>
        public common.BooleanType IsEditable
        {
            get
            {
                return _isEditable;
            }

            set
            {
                _isEditable = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is enabled.
        /// </summary>
        public common.BooleanType IsEnabled
        {
            get
            {
                return _isEnabled;
            }

            set
            {
                _isEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the field value can spread to multiple lines.
        /// </summary>
        public common.BooleanType IsMultiLine
        {
            get
            {
                return _isMultiLine;
            }

            set
            {
                _isMultiLine = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is required.
        /// </summary>
        public common.BooleanType IsRequired
        {
            get
            {
                return _isRequired;
            }

            set
            {
                _isRequired = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is sortable.
        /// </summary>
        public common.BooleanType IsSortable
        {
            get
            {
                return _isSortable;
            }

            set
            {
                _isSortable = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is in the tab order.
        /// </summary>
        public common.BooleanType IsTabStop
        {
            get
            {
                return _isTabStop;
            }

            set
            {
                _isTabStop = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the control is visible.
        /// </summary>
        public common.BooleanType IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                _isVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the project directory contacts are avaialable
        /// </summary>
        public common.BooleanType ProjectDirectoryContactsAvailable
        {
            get
            {
                return _projectDirectoryContactsAvailable;
            }

            set
            {
                _projectDirectoryContactsAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the items data source for the control.
        /// </summary>
        public string ItemsDataSource
        {
            get
            {
                return _itemsDataSource;
            }

            set
            {
                _itemsDataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets field in the data source to use for the control.
        /// </summary>
        public string ItemsDataSourceField
        {
            get
            {
                return _itemsDataSourceField;
            }

            set
            {
                _itemsDataSourceField = value;
            }
        }

        /// <summary>
        /// Gets items parameters for data source.
        /// </summary>
        public ParameterCollection ItemsDataSourceParameters
        {
            // Lazily created on read, like DataSourceParameters.
            get
            {
                if (_itemsDataSourceParameters == null)
                {
                    _itemsDataSourceParameters = new ParameterCollection();
                }

                return _itemsDataSourceParameters;
            }

            set
            {
                _itemsDataSourceParameters = value;
            }                 
        }

        /// <summary>
        /// Gets or sets name of a data source the control should be populated with for labels.
        /// </summary>
        public string LabelSuffixDataSource
        {
            get
            {
                return _labelSuffixDataSource;
            }

            set
            {
                _labelSuffixDataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets name of a data source field.
        /// </summary>
        public string LabelSuffixDataSourceField
        {
            get
            {
                return _labelSuffixDataSourceField;
            }

            set
            {
                _labelSuffixDataSourceField = value;
            }
        }

        /// <summary>
        /// Gets or sets the number format of label suffix
        /// </summary>
        public string LabelSuffixFormat
        {
            get
            {
                return _labelSuffixFormat;
            }

            set
            {
                _labelSuffixFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the specified width of the left label area used in FIELD controls.
        /// </summary>
        public double LabelWidth
        {
            get
            {
                return _labelWidth;
            }

            set
            {
                _labelWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of lines for text control.
        /// </summary>
        public long Lines
        {
            get
            {
                return _lines;
            }

            set
            {
                _lines = value;
            }
        }

        /// <summary>
        /// Gets or sets load action.
        /// </summary>
        public LoadActions LoadActions
        {
            // Reading this creates an empty LoadActions. After that read, a copy of this control
            // also copies that empty instance, because the copy constructor tests only for null.
            get
            {
                if (_loadActions == null)
                {
                    _loadActions = new LoadActions();
                }

                return _loadActions;
            }

            set
            {
                _loadActions = value;
            }
        }

        /// <summary>
        /// Gets or sets name of the lookup (BRO) object to populate the control.
        /// </summary>
        public string LookupDataSource
        {
            get
            {
                return _lookupDataSource;
            }

            set
            {
                _lookupDataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets name of parent FIELD control whose value will be used to populate this lookup.
        /// </summary>
        public string LookupParent
        {
            get
            {
                return _lookupParent;
            }

            set
            {
                _lookupParent = value;
            }
        }

        /// <summary>
        /// Gets or sets name of additional params for lookup field search action.
        /// </summary>
        public string LookupDataSourceParams
        {
            get
            {
                return _lookupDataSourceParams;
            }

            set
            {
                _lookupDataSourceParams = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the maximum height (inclusive) for the control.
        /// </summary>
        public long MaxHeight
        {
            get
            {
                return _maxHeight;
            }

            set
            {
                _maxHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets maximum number of characters the user can type into a textbox or textarea.
        /// </summary>
        public long MaxLength
        {
            get
            {
                return _maxLength;
            }

            set
            {
                _maxLength = value;
            }
        }



        public int MaxDecimalPlaces
        {
            get
            {
                return _maxDecimalPlaces;
            }

            set
            {
                _maxDecimalPlaces = value;
            }
        }


        public decimal MaxValue
        {
            get
            {
                return _maxValue;
            }

            set
            {
                _maxValue = value;
            }
        }


        /// <summary>
        /// Gets or sets value specifing the maximum width (inclusive) for the control.
        /// </summary>
        public long MaxWidth
        {
            get
            {
                return _maxWidth;
            }

            set
            {
                _maxWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the menu for the control.
        /// </summary>
        public Menu Menu
        {
            get
            {
                return _menu;
            }

            set
            {
                _menu = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the minimum height (inclusive) for the control.
        /// </summary>
        public long MinHeight
        {
            get
            {
                return _minHeight;
            }

            set
            {
                _minHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the minimum width (inclusive) for the control.
        /// </summary>
        public long MinWidth
        {
            get
            {
                return _minWidth;
            }

            set
            {
                _minWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value allowed for a numeric control.
        /// </summary>
        public decimal MinValue
        {
            get
            {
                return _minValue;
            }

            set
            {
                _minValue = value;
            }
        }

        /// <summary>
        /// Gets or set the zero-based display order of the control.
        /// </summary>
        public int Order
        {
            get
            {
                return _order;
            }

            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// Gets or sets control specific parameters.
        /// </summary>
        public ParameterCollection Parameters
        {
            // Already created by the default constructor. The copy constructor leaves it null when
            // the source is empty, and this getter then recreates it.
            get
            {
                if (_parameters == null)
                {
                    _parameters = new ParameterCollection();
                }

                return _parameters;
            }

            set
            {
                _parameters = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the premissions for the control.
        /// </summary>
        public alnevan.galnelio.permission.Permission Permission
        {
            get
            {
                return _permission;
            }

            set
            {
                _permission = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the view premissions for the control.
        /// </summary>
        public alnevan.galnelio.permission.Permission ViewPermission
        {
            get
            {
                return _viewPermission;
            }

            set
            {
                _viewPermission = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the edit premissions for the control.
        /// </summary>
        public alnevan.galnelio.permission.Permission EditPermission
        {
            get
            {
                return _editPermission;
            }

            set
            {
                _editPermission = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the position for the control.
        /// </summary>
        public Position Position
        {
            get
            {
                return _position;
            }

            set
            {
                _position = value;
            }
        }

        /// <summary>
        /// Gets or sets name of the radio group to which to belong.
        /// </summary>
        public string RadioGroupName
        {
            get
            {
                return _radioGroupName;
            }

            set
            {
                _radioGroupName = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether scroll bars should be displayed when the control’s contents exceeds the view size of the control.
        /// </summary>
        public ScrollType Scroll
        {
            get
            {
                return _scroll;
            }

            set
            {
                _scroll = value;
            }
        }

        /// <summary>
        /// Gets or sets name of search control to apply.
        /// </summary>
        public string SearchControlName
        {
            get
            {
                return _searchControlName;
            }

            set
            {
                _searchControlName = value;
            }
        }

        /// <summary>
        /// Gets or sets the select action.
        /// </summary>
        public Action SelectAction
        {
            get
            {
                return _selectAction;
            }

            set
            {
                _selectAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the select actions.
        /// </summary>
        public List<SelectAction> SelectActions
        {
            // Lazily created; an assigned list is used as given.
            get
            {
                if (_selectActions == null)
                {
                    _selectActions = new List<SelectAction>();
                }

                return _selectActions;
            }

            set
            {
                _selectActions = value;
            }
        }

        /// <summary>
        /// Gets or sets what mode content should be selected in table.
        /// </summary>
        public string SelectMode
        {
            get
            {
                return _selectMode;
            }

            set
            {
                _selectMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the control settings.
        /// </summary>
        public ControlSettings Settings
        {
            get
            {
                return _settings;
            }

            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show grid lines on the control.
        /// </summary>
        public common.BooleanType ShowGridLines
        {
            get
            {
                return _showGridLines;
            }

            set
            {
                _showGridLines = value;
            }
        }

        /// <summary>
        /// Gets or sets the data source dirty message.
        /// </summary>
        public string DataSourceDirtyMessage
        {
            get
            {
                return _dataSourceDirtyMessage;
            }

            set
            {
                _dataSourceDirtyMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show the dirty indicator on the control.
        /// </summary>
        public common.BooleanType ShowDataSourceDirtyMessage
        {
            get
            {
                return _showDataSourceDirtyMessage;
            }

            set
            {
                _showDataSourceDirtyMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the sort action.
        /// </summary>
        public Action SortAction
        {
            get
            {
                return _sortAction;
            }

            set
            {
                _sortAction = value;
            }
        }

        /// <summary>
        /// Gets or sets number of column which should stretch to fill the control area.
        /// </summary>
        public long StretchColumnNumber
        {
            get
            {
                return _stretchColumnNumber;
            }

            set
            {
                _stretchColumnNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets value specifing the style for the control.
        /// </summary>
        public Style Style
        {
            get
            {
                return _style;
            }

            set
            {
                _style = value;
            }
        }

        /// <summary>
        /// Gets or sets the tab order index.
        /// </summary>
        public int TabIndex
        {
            get
            {
                return _tabIndex;
            }

            set
            {
                _tabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the control type.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Flag to indicate if the control can allow unresolved lookup as email.
        /// </summary>
        public common.BooleanType ValidateUnresolvedAsEmail
        {
            get
            {
                return _validateUnresolvedAsEmail;
            }

            set
            {
                _validateUnresolvedAsEmail = value;
            }
        }

        /// <summary>
        /// Gets or sets validations for the control.
        /// </summary>
        public List<Validation> Validations
        {
            // Lazily created; an assigned list is used as given.
            get
            {
                if (_validations == null)
                {
                    _validations = new List<Validation>();
                }

                return _validations;
            }

            set
            {
                _validations = value;
            }
        }

        /// <summary>
        /// Gets or sets value associated with control.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Gets or sets a name for the css class to apply to the view.
        /// </summary>
        public string ViewClass
        {
            get
            {
                return _viewClass;
            }

            set
            {
                _viewClass = value;
            }
        }

        /// <summary>
        /// Gets or sets a label for the view
        /// </summary>
        public string ViewLabel
        {
            get
            {
                return _viewLabel;
            }

            set
            {
                _viewLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the view model that defines the view.
        /// </summary>
        public string ViewModelClass
        {
            get
            {
                return _viewModelClass;
            }

            set
            {
                _viewModelClass = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the view the control should use (OVERVIEW, RECENTACT,
        /// STATISTICS, etc.). Views are defined in project defs.
        /// </summary>
        public string ViewName
        {
            get
            {
                return _viewName;
            }

            set
            {
                _viewName = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the control view.
        /// </summary>
        public ViewType ViewType
        {
            get
            {
                return _viewType;
            }

            set
            {
                _viewType = value;
            }
        }

        /// <summary>
        /// Gets values indicating when the control is visible.
        /// </summary>
        public List<condition.Conditional> VisibleWhen
        {
            // Lazily created. An empty list and an unset one read the same from outside.
            get
            {
                if (_visibleWhen == null)
                {
                    _visibleWhen = new List<condition.Conditional>();
                }

                return _visibleWhen;
            }

            set
            {
                _visibleWhen = value;
            }
        }

        /// <summary>
        /// Gets or sets the data source for path in plugin's folder the control should be populated with.
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }

            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Gets or sets the display hints.
        /// </summary>
        public DisplayHintType DisplayHint
        {
            get
            {
                return _displayHint;
            }

            set
            {
                _displayHint = value;
            }
        }

        /// <summary>
        /// Event handling change in value of any property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
