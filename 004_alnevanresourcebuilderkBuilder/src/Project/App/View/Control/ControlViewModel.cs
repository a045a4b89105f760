/*
 * Presents one galnelio UI Control resource as a node in the builder's tree and in the property
 * inspector. Property setters write straight through to Resource and mark the node dirty only when
 * the value actually changes. The constructor builds the child nodes, and SetupControlType adds
 * the parts that depend on the control's type: settings, a nested control collection and items
 * data source parameters. It runs once from the constructor and again with initializing=true from
 * OnInitializeViewModel. The Menu, Action, SelectAction and Permission slots keep Children, their
 * backing field and the Resource reference in step, and OnChildrenChanged clears a slot when its
 * node is removed from the tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.ToolBars;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.condition;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.LoadAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Permission;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Validation;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Services;
using EnumEditorViewModel = alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    /// <summary>
    /// Tree and inspector node for a single control, whether a field, grid, panel, grid column and
    /// so on, chosen by Type. It is also cloneable through ICloneableViewModel so it can be copied
    /// under another parent.
    /// </summary>
    public class ControlViewModel : ResourceViewModel<alnevan.galnelio.ui.Control>, ICloneableViewModel
    {
        /// <summary>
        /// Backing flag for ControlIsSelected. It is independent of tree selection and only mirrors
        /// selection inside the view designer.
        /// </summary>
        private bool _controlIsSelected;
        /// <summary>
        /// Backing fields for the four single-child slots. Each one is either null or the node
        /// currently held in Children for that slot, and the property setters keep it that way.
        /// </summary>
        private MenuViewModel _menu;
        private ActionViewModel _action;
        private ActionViewModel _selectAction;
        private PermissionViewModel _permission;
        
        /// <summary>
        /// Nearest ViewViewModel ancestor. It is null for a node with no such ancestor, the case
        /// that CanOpen guards against, so members that dereference View need that ancestor to
        /// exist.
        /// </summary>
        public ViewViewModel View => GetAncestorViewModel<ViewViewModel>();

        #region Resource Properties
        /// <summary>
        /// Stored in Resource.Id. Setting it also feeds DisplayName, whose override adds the type
        /// suffix. For example, Name "Save" on an Action control shows as "Save (Action)".
        /// </summary>
        public override string Name 
        { 
            get => Resource.Id.Name;
            set
            {
                if (Resource.Id.Name != value)
                {
                    Resource.Id.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Opening works through the enclosing view, because Open sets View.ActiveViewModel and
        /// opens View as a document. Without that ancestor the node cannot be opened, whatever the
        /// base class allows.
        /// </summary>
        public override bool CanOpen
        {
            get
            {
                //child control/grid column
                if (GetAncestorViewModel<ViewViewModel>() == null)
                    return false;

                return base.CanOpen;
            }
        }

        /// <summary>
        /// Hidden from automatic listing and edited through the explicit enum editor added in
        /// CreateInspectableObjectBuilder. A change re-runs SetupControlType(false), which returns
        /// at once when Type is empty or a Controls collection already exists. Otherwise it may
        /// attach settings, or offer an "Add ... Settings" menu item, that matches the new field
        /// type.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Field Type")]
        public FieldControlType FieldType
        {
            get => Resource.FieldType;
            set
            {
                if (Resource.FieldType != value)
                {
                    Resource.FieldType = value;
                    SetupControlType(false);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Read-only here. In this class the type is only chosen when a control is created, as in
        /// AddControl, and much of the class switches on its string value.
        /// </summary>
        public string Type => Resource.Type;
        #endregion

        #region Other Properties
        /// <summary>
        /// Setting true also makes this control View.SelectedControl, so it needs a View ancestor.
        /// Setting false only clears the flag. Change notification is raised even when the value is
        /// unchanged.
        /// </summary>
        [Browsable(false)]
        public bool ControlIsSelected 
        { 
            get => _controlIsSelected; 
            set
            {
                _controlIsSelected = value;
                if (value)
                    View.SelectedControl = this;

                NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Label, Description and HeaderLabel are hidden from automatic listing and get
        /// label-picker editors in the General group. Those editors can also create a new label and
        /// assign it back through these setters.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get => Resource.Id.Label;
            set
            {
                if (Resource.Id.Label != value)
                {
                    Resource.Id.Label = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        public string Description
        {
            get => Resource.Id.Description;
            set
            {
                if (Resource.Id.Description != value)
                {
                    Resource.Id.Description = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        public string HeaderLabel 
        {
            get => Resource.HeaderLabel;
            set
            {
                if (Resource.HeaderLabel != value)
                {
                    Resource.HeaderLabel = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Radio Group Name")]
        public string RadioGroupName 
        {
            get => Resource.RadioGroupName;
            set
            {
                if (Resource.RadioGroupName != value)
                {
                    Resource.RadioGroupName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        public ScrollType Scroll 
        {
            get => Resource.Scroll;
            set
            {
                if (Resource.Scroll != value)
                {
                    Resource.Scroll = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Tri-state flag. The getter maps the stored value to true, false or null with
        /// BooleanTypeHelper, and the setter compares after converting back. Writing a value that
        /// converts to the value already stored therefore leaves the node clean.
        /// </summary>
        [DisplayName("Is Editable")]
        public bool? IsEditable
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.IsEditable);
            set
            {
                if (Resource.IsEditable != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.IsEditable = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Is Enabled")]
        public bool? IsEnabled
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.IsEnabled);
            set
            {
                if (Resource.IsEnabled != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.IsEnabled = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Is Visible")]
        public bool? IsVisible
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.IsVisible);
            set
            {
                if (Resource.IsVisible != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.IsVisible = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Is Multiple Lines")]
        public bool? IsMultiLine
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.IsMultiLine);
            set
            {
                if (Resource.IsMultiLine != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.IsMultiLine = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Is Sortable")]
        public bool? IsSortable
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.IsSortable);
            set
            {
                if (Resource.IsSortable != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.IsSortable = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Project Directory Contacts Available")]
        public bool? ProjectDirectoryContactsAvailable
        {
            get => BooleanTypeHelper.ToNullableBoolean(Resource.ProjectDirectoryContactsAvailable);
            set
            {
                if (Resource.ProjectDirectoryContactsAvailable != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.ProjectDirectoryContactsAvailable = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Raw string value of the control, stored unchanged in the resource.
        /// </summary>
        public string Value
        {
            get => Resource.Value;
            set
            {
                if (Resource.Value != value)
                {
                    Resource.Value = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Image Source URI")]
        public string ImageSourceUri 
        {
            get => Resource.ImageSourceUri;
            set
            {
                if (Resource.ImageSourceUri != value)
                {
                    Resource.ImageSourceUri = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [DisplayName("View Class")]
        public string ViewClass 
        {
            get => Resource.ViewClass;
            set
            {
                if (Resource.ViewClass != value)
                {
                    Resource.ViewClass = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [DisplayName("View Model Class")]
        public string ViewModelClass
        {
            get => Resource.ViewModelClass;
            set
            {
                if (Resource.ViewModelClass != value)
                {
                    Resource.ViewModelClass = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("View Type")]
        public ViewType ViewType
        {
            get => Resource.ViewType;
            set
            {
                if (Resource.ViewType != value)
                {
                    Resource.ViewType = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Data Tag")]
        public string DataTag
        {
            get => Resource.DataTag;
            set
            {
                if (Resource.DataTag != value)
                {
                    Resource.DataTag = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// The four grid position setters also tell the enclosing controls collection that Children
        /// changed, so anything bound to that collection re-reads the positions. They are edited
        /// through the "Grid" group that a Grid ancestor adds in AddInheritedProperties.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Column")]
        public int GridColumn
        {
            get => Resource.Position.Column;
            set
            {
                if (Resource.Position.Column != value)
                {
                    Resource.Position.Column = value;
                    DirtyNotifyOfPropertyChange();
                    GetParentViewModel<CollectionViewModel<ControlViewModel>>().NotifyOfPropertyChange(() => Children);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Column Span")]
        public int GridColumnSpan
        {
            get => Resource.Position.ColumnSpan;
            set
            {
                if (Resource.Position.ColumnSpan != value)
                {
                    Resource.Position.ColumnSpan = value;
                    DirtyNotifyOfPropertyChange();
                    GetParentViewModel<CollectionViewModel<ControlViewModel>>().NotifyOfPropertyChange(() => Children);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Row")]
        public int GridRow
        {
            get => Resource.Position.Row;
            set
            {
                if (Resource.Position.Row != value)
                {
                    Resource.Position.Row = value;
                    DirtyNotifyOfPropertyChange();
                    GetParentViewModel<CollectionViewModel<ControlViewModel>>().NotifyOfPropertyChange(() => Children);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Row Span")]
        public int GridRowSpan
        {
            get => Resource.Position.RowSpan;
            set
            {
                if (Resource.Position.RowSpan != value)
                {
                    Resource.Position.RowSpan = value;
                    DirtyNotifyOfPropertyChange();
                    GetParentViewModel<CollectionViewModel<ControlViewModel>>().NotifyOfPropertyChange(() => Children);
                }
            }
        }

        /// <summary>
        /// Width as a WPF double. Empty or "Auto" gives NaN, which WPF treats as automatic sizing.
        /// Any other text goes through Double.Parse with the current culture, so "120" gives 120.0,
        /// and text that is not a number makes the getter throw.
        /// </summary>
        [Browsable(false)]
        public double ControlWidth
        {
            get
            {
                if(String.IsNullOrEmpty(Width) || Width=="Auto")
                {
                    return Double.NaN;
                }
                else
                {
                    return Double.Parse(Width);
                }
            }
        }

        /// <summary>
        /// Same rule as ControlWidth, applied to Height. Empty or "Auto" gives NaN, and other text
        /// is parsed as a double.
        /// </summary>
        [Browsable(false)]
        public double ControlHeight
        {
            get
            {
                if (String.IsNullOrEmpty(Height) || Height=="Auto")
                {
                    return Double.NaN;
                }
                else
                {
                    return Double.Parse(Height);
                }
            }
        }

        /// <summary>
        /// A stored MaxWidth of 0 means no limit and becomes PositiveInfinity, the WPF default.
        /// MaxWidth 300 gives 300.0. Other values, negative ones included, pass through unchanged.
        /// </summary>
        [Browsable(false)]
        public double ControlMaxWidth
        {
            get
            {
                if(MaxWidth!=0)
                {
                    return MaxWidth;
                }
                return Double.PositiveInfinity;
            }
        }

        /// <summary>
        /// Same mapping as ControlMaxWidth, applied to MaxHeight. 0 becomes PositiveInfinity and
        /// anything else passes through.
        /// </summary>
        [Browsable(false)]
        public double ControlMaxHeight
        {
            get
            {
                if (MaxHeight != 0)
                {
                    return MaxHeight;
                }
                return Double.PositiveInfinity;
            }
        }

        /// <summary>
        /// Read by the designer surface. It is refreshed by the HorizontalAlignment setter, which
        /// raises its change notification.
        /// </summary>
        [Browsable(false)]
        public System.Windows.HorizontalAlignment ControlHorizontalAlignment
        {
            get
            {
                // Undefined falls back to Stretch. Other values are converted by enum name, so
                // every galnelio HorizontalAlignment name other than Undefined must also exist in the
                // WPF enum, or Enum.Parse throws.
                return (System.Windows.HorizontalAlignment)Enum.Parse(typeof(System.Windows.HorizontalAlignment), HorizontalAlignment == alnevan.galnelio.ui.HorizontalAlignment.Default ? alnevan.galnelio.ui.HorizontalAlignment.Stretch.ToString() : HorizontalAlignment.ToString());
            }
        }

        [Browsable(false)]
        public System.Windows.VerticalAlignment ControlVerticalAlignment
        {
            get
            {
                // Undefined falls back to Stretch. The conversion is by name, so the galnelio names
                // must match the WPF VerticalAlignment names.
                return (System.Windows.VerticalAlignment)Enum.Parse(typeof(System.Windows.VerticalAlignment), VerticalAlignment == alnevan.galnelio.ui.VerticalAlignment.Default ? alnevan.galnelio.ui.VerticalAlignment.Stretch.ToString() : VerticalAlignment.ToString());
            }
        }

        /// <summary>
        /// Kept as a string so that "Auto" can be stored. Because ControlWidth is derived from it,
        /// the setter notifies that property too.
        /// </summary>
        [Category("Layout")]
        public string Width
        {
            get => Resource.Position.Size.Width;
            set
            {
                if (Resource.Position.Size.Width != value)
                {
                    Resource.Position.Size.Width = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(()=>ControlWidth);
                }
            }
        }

        /// <summary>
        /// String height, with "Auto" allowed. The setter also notifies the derived ControlHeight.
        /// </summary>
        [Category("Layout")]
        public string Height
        {
            get => Resource.Position.Size.Height;
            set
            {
                if (Resource.Position.Size.Height != value)
                {
                    Resource.Position.Size.Height = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(() => ControlHeight);
                }
            }
        }

        /// <summary>
        /// Minimums have no derived designer property, so only the dirty notification is raised.
        /// </summary>
        [Category("Layout")]
        [DisplayName("Min Width")]
        public long MinWidth
        {
            get => Resource.MinWidth;
            set
            {
                if (Resource.MinWidth != value)
                {
                    Resource.MinWidth = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Also notifies ControlMaxWidth, which turns 0 into no limit.
        /// </summary>
        [Category("Layout")]
        [DisplayName("Max Width")]
        public long MaxWidth
        {
            get => Resource.MaxWidth;
            set
            {
                if (Resource.MaxWidth != value)
                {
                    Resource.MaxWidth = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(() => ControlMaxWidth);
                }
            }
        }

        [Category("Layout")]
        [DisplayName("Min Height")]
        public long MinHeight
        {
            get => Resource.MinHeight;
            set
            {
                if (Resource.MinHeight != value)
                {
                    Resource.MinHeight = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Also notifies ControlMaxHeight, which turns 0 into no limit.
        /// </summary>
        [Category("Layout")]
        [DisplayName("Max Height")]
        public long MaxHeight
        {
            get => Resource.MaxHeight;
            set
            {
                if (Resource.MaxHeight != value)
                {
                    Resource.MaxHeight = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(() => ControlMaxHeight);
                }
            }
        }

        /// <summary>
        /// Shown only for currency and number box fields, through the visibility condition in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Max Decimal Places")]
        public int MaxDecimalPlaces
        {
            get => Resource.MaxDecimalPlaces;
            set
            {
                if (Resource.MaxDecimalPlaces != value)
                {
                    Resource.MaxDecimalPlaces = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Galnelio-side alignment stored in Resource.Position. The setter also notifies the
        /// WPF-typed ControlHorizontalAlignment.
        /// </summary>
        [Category("Layout")]
        [DisplayName("Horizontal Alignment")]
        public alnevan.galnelio.ui.HorizontalAlignment HorizontalAlignment
        {
            get => Resource.Position.HorizontalAlignment;
            set
            {
                if (Resource.Position.HorizontalAlignment != value)
                {
                    Resource.Position.HorizontalAlignment = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(() => ControlHorizontalAlignment);
                }
            }
        }

        /// <summary>
        /// Galnelio-side vertical alignment. The setter also notifies ControlVerticalAlignment.
        /// </summary>
        [Category("Layout")]
        [DisplayName("Vertical Alignment")]
        public alnevan.galnelio.ui.VerticalAlignment VerticalAlignment
        {
            get => Resource.Position.VerticalAlignment;
            set
            {
                if (Resource.Position.VerticalAlignment != value)
                {
                    Resource.Position.VerticalAlignment = value;
                    DirtyNotifyOfPropertyChange();
                    NotifyOfPropertyChange(() => ControlVerticalAlignment);
                }
            }
        }

        /// <summary>
        /// Chosen from DataSourceList by the combo box editor added explicitly in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Data Source")]
        public string DataSource
        {
            get => Resource.DataSource;
            set
            {
                if (Resource.DataSource != value)
                {
                    Resource.DataSource = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Data Source Field")]
        public string DataSourceField
        {
            get => Resource.DataSourceField;
            set
            {
                if (Resource.DataSourceField != value)
                {
                    Resource.DataSourceField = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Visible for tag box, searchable combo box and list box fields, the same three field
        /// types that get ItemsDataSourceParameters.
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Items Data Source")]
        public string ItemsDataSource
        {
            get => Resource.ItemsDataSource;
            set
            {
                if (Resource.ItemsDataSource != value)
                {
                    Resource.ItemsDataSource = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Items Data Source Field")]
        public string ItemsDataSourceField
        {
            get => Resource.ItemsDataSourceField;
            set
            {
                if (Resource.ItemsDataSourceField != value)
                {
                    Resource.ItemsDataSourceField = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Created only while initializing a Field whose FieldType is tag box, searchable combo box
        /// or list box. For any other control it stays null.
        /// </summary>
        public CollectionViewModel<ParameterViewModel> ItemsDataSourceParameters { get; private set; }

        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Lookup Data Source")]
        public string LookupDataSource
        {
            get => Resource.LookupDataSource;
            set
            {
                if (Resource.LookupDataSource != value)
                {
                    Resource.LookupDataSource = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Visible only for tag box and searchable combo box fields, like ItemsDataSourceField.
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [DisplayName("Custom Return Attribute")]
        public string CustomReturnAttribute
        {
            get => Resource.CustomReturnAttribute;
            set
            {
                if (Resource.CustomReturnAttribute != value)
                {
                    Resource.CustomReturnAttribute = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Edited through MarginEditorViewModel, which is added explicitly because the property
        /// itself is hidden from automatic listing.
        /// </summary>
        [Browsable(false)]
        [Category("Layout")]
        public Margin Margin
        {
            get => Resource.Position.Margin;
            set
            {
                if (Resource.Position.Margin != value)
                {
                    Resource.Position.Margin = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        #endregion

        #region ViewModel Overrides
        /// <summary>
        /// Picks the tree icon by Type: Grid gives Grid.png, Action gives Action.png, and every
        /// other type gives Control.png.
        /// </summary>
        public override Uri IconSource
        {
            get
            {
                string iconName = "Control";
                switch(Type)
                {
                    case "Grid":
                        iconName = "Grid";
                        break;
                    case "Action":
                        iconName = "Action";
                        break;
                }

                return ImageSourceHelper.GetResource(iconName + ".png");
            }
        }

        /// <summary>
        /// The getter returns the decorated text that the setter stored. The setter appends the
        /// type, and for fields also the FieldType. For example, "Tags" on a tag box field becomes
        /// "Tags (Field: FieldTagBox)", and an empty name gives "(Field: FieldTagBox)".
        /// </summary>
        public override string DisplayName 
        { 
            get => base.DisplayName;
            set
            {
                string type = Type;
                if (Type == "Field")
                {
                    type += $": {FieldType.ToString()}";
                }

                if (!string.IsNullOrEmpty(value))
                    base.DisplayName = value + " (" +  type + ")";
                else
                    base.DisplayName = "(" + type + ")";
            }
        }

        /// <summary>
        /// Data sources come from the nearest WorkflowResourcesViewModel ancestor. When there is
        /// none, or it has no list, the application's legacy list is used.
        /// </summary>
        public IEnumerable<string> DataSourceList => GetAncestorViewModel<WorkflowResourcesViewModel>()?.DataSourceList ?? App.LegacyDataSourceList;
        #endregion

        #region Properties
        /// <summary>
        /// Nested child controls. SetupControlType creates it only for container types, and a
        /// GridColumn gets it only when its FieldType is a data sheet. For every other control it
        /// stays null.
        /// </summary>
        public CollectionViewModel<ControlViewModel> Controls { get; private set; }
        /// <summary>
        /// The four slot setters share one order: drop the old node from Children, add and sort the
        /// new node, and select it unless the application is still opening. Then they store the
        /// field and the Resource reference, mark the node dirty, and requery the tree menu item
        /// with the matching Name. First throws if that item is missing, which is why the
        /// constructor adds the items before it assigns any slot. Assigning null empties the slot
        /// and clears the resource reference.
        /// </summary>
        public MenuViewModel Menu
        {
            get => _menu;
            set
            {
                if(_menu != value)
                {
                    if (_menu != null)
                        Children.Remove(_menu);

                    if(value!=null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _menu = value;
                    Resource.Menu = value?.Resource;
                    DirtyNotifyOfPropertyChange();

                    // Requerying re-evaluates CanExecuteAction, so "Add Menu..." is disabled while
                    // a menu exists and enabled again once the menu is cleared.
                    TreeMenuItems.First(m =>m?.Name == "Menu").RequeryCanExecute();
                }
            }
        }

        public ActionViewModel Action
        {
            get => _action;
            set
            {
                if(_action!=value)
                {
                    if (_action != null)
                        Children.Remove(_action);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _action = value;
                    Resource.Action = value?.Resource;
                    DirtyNotifyOfPropertyChange();
                    
                    TreeMenuItems.First(m => m?.Name == "Action").RequeryCanExecute();
                }
            }
        }

        public ActionViewModel SelectAction
        {
            get => _selectAction;
            set
            {
                if (_selectAction != value)
                {
                    if (_selectAction != null)
                        Children.Remove(_selectAction);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _selectAction = value;
                    Resource.SelectAction = value?.Resource;
                    DirtyNotifyOfPropertyChange();

                    TreeMenuItems.First(m => m?.Name == "SelectAction").RequeryCanExecute();
                }
            }
        }

        public PermissionViewModel Permission
        {
            get => _permission;
            set
            {
                if (_permission != value)
                {
                    if (_permission != null)
                        Children.Remove(_permission);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _permission = value;
                    Resource.Permission = value?.Resource;
                    DirtyNotifyOfPropertyChange();

                    TreeMenuItems.First(m => m?.Name == "Permission").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Always present and created over control.HostScript. CanRemove=false keeps it from being
        /// removed like the optional children.
        /// </summary>
        public ScriptSettingsViewModel HostScript { get; private set; }

        /// <summary>
        /// Type-specific settings node. It is null for types without settings, and also until the
        /// user adds settings for a type that supports them.
        /// </summary>
        public ISettingsViewModel Settings { get; private set; }

        public CollectionViewModel<ConditionalViewModel> EnabledWhen { get; private set; }

        public CollectionViewModel<ConditionalViewModel> VisibleWhen { get; private set; }

        public CollectionViewModel<ValidationViewModel> Validations { get; private set; }

        public CollectionViewModel<LoadActionViewModel> LoadActions { get; private set; }
        #endregion

        public ControlViewModel(alnevan.galnelio.ui.Control control) : base(control)
        {
            // Each item's Name is the key that the slot setters use to requery it.
            // CanExecuteAction limits every slot to one child.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Action",
                Label = "Add Action...",
                CanExecuteAction = () => Action == null,
                ExecuteAction = AddAction
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Menu",
                Label = "Add Menu...",
                CanExecuteAction = () => Menu == null,
                ExecuteAction = AddMenu
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Permission",
                Label = "Add Permission...",
                CanExecuteAction = () => Permission == null,
                ExecuteAction = AddPermission
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "SelectAction",
                Label = "Add Select Action...",
                CanExecuteAction = () => SelectAction == null,
                ExecuteAction = AddSelectAction
            });  

            // The position, size, alignment and margin properties all go through
            // Resource.Position, so a missing Position is replaced before any of them is read.
            if(Resource.Position==null)
            {
                Resource.Position = new galnelio.ui.Position();
            }

            // An unnamed control whose label is bracketed takes its name from the label. For
            // example, "[Customer]" gives Name "Customer". Trim strips every leading and trailing
            // bracket, so "[[X]]" gives "X". Assigning through Name also sets DisplayName and
            // marks the node dirty.
            if(String.IsNullOrEmpty(Resource.Id.Name) && 
               !String.IsNullOrEmpty(Resource.Id.Label) &&
               Resource.Id.Label.StartsWith("[") &&
               Resource.Id.Label.EndsWith("]") )
            {
                Name = Resource.Id.Label.Trim(new char[] { '[', ']' });
            }

            // Load actions have their own image and a menu item that adds a blank LoadAction
            // without prompting for a name.
            LoadActions = new CollectionViewModel<LoadActionViewModel>("LoadAction.png")
                {
                    DisplayName = "Load Actions"
                };
            LoadActions.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Load Action...",
                ExecuteAction = AddLoadAction
            });

            Children.Add(LoadActions);

            HostScript = new ScriptSettingsViewModel(control.HostScript)
            {
                DisplayName = "Host Script",
                CanRemove = false
            };

            Children.Add(HostScript);

            // Existing optional parts are assigned through the slot properties, so each one is
            // added to Children, sorted and synchronised in the same way as a part added later by
            // the user.
            if (Resource.Action != null)
            {
                Action = new ActionViewModel(control.Action)
                {
                    DisplayName = "Action"
                };
            }
            if (Resource.Menu != null)
            {
                Menu = new MenuViewModel(control.Menu)
                {
                    DisplayName = "Menu"
                };
            }

            if(Resource.SelectAction != null)
            {
                SelectAction = new ActionViewModel(control.SelectAction)
                {
                    DisplayName = "Select Action"
                };
            }

            if (Resource.Permission != null)
            {
                Permission = new PermissionViewModel(control.Permission)
                {
                    DisplayName = "Permission"
                };
            }

            // IsSortedCollection=false keeps the conditions in list order instead of sorting them.
            EnabledWhen = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.EnabledWhen, c => new ConditionalViewModel(c))
            {
                DisplayName = "Enabled When",
                IsSortedCollection = false
            };

            Children.Add(EnabledWhen);

            VisibleWhen = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.VisibleWhen, c => new ConditionalViewModel(c))
            {
                DisplayName = "Visible When",
                IsSortedCollection = false
            };

            Children.Add(VisibleWhen);

            Validations = new ResourceCollectionViewModel<ValidationViewModel, galnelio.ui.Validation>("Validation.png", Resource.Validations, v => new ValidationViewModel(v))
            {
                DisplayName = "Validations",
                IsSortedCollection = false
            };

            Children.Add(Validations);

            // Runs before initialization. It returns early when Type is empty, and
            // OnInitializeViewModel repeats the setup with initializing=true.
            SetupControlType(false);
        }

        /// <summary>
        /// A simple selection only highlights the control inside its view. An open request is
        /// routed to the ProjectViewModel ancestor. In both cases the action bar is then updated
        /// for this control's type.
        /// </summary>
        public void Selected(bool open)
        {
            if (!open)
                ControlIsSelected = true;
            else
                GetAncestorViewModel<ProjectViewModel>().Open(this);

            ShowControlActions();
        }

        /// <summary>
        /// Marks the UI busy until it is idle, makes this the active item of its view, selects it
        /// and sets the action bar. Only then does it open the enclosing view as a document.
        /// </summary>
        public override void Open()
        {
            IoC.Get<UIService>().SetBusyUntilIdle();
            View.ActiveViewModel = this;
            ControlIsSelected = true;
            ShowControlActions();
            alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.OpenDocument(View);    
        }

        /// <summary>
        /// Re-applies DisplayName now that Type is known to the decorating setter. The tree menu
        /// items for the collections are added here rather than in the constructor.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            DisplayName = Name;

            EnabledWhen.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Enabled When...", ExecuteAction = AddEnabledWhen });
            VisibleWhen.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Visible When...", ExecuteAction = AddVisibleWhen });
            Validations.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Validation...", ExecuteAction = AddValidation });

            // Move and Remove only make sense for a node held in a controls collection. Move Up
            // and Move Down are left out under a Grid, whose Controls collection is sorted, so a
            // manual order would not hold.
            CollectionViewModel<ControlViewModel> parent = GetParentViewModel<CollectionViewModel<ControlViewModel>>();
            if(parent!=null)
            {
                ControlViewModel parentControl = parent.GetParentViewModel<ControlViewModel>();
                if(parentControl!=null && parentControl.Type != "Grid")
                {
                    TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Move Up", ExecuteAction = MoveUp, CanExecuteAction = CanMoveUp });
                    TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Move Down", ExecuteAction = MoveDown, CanExecuteAction = CanMoveDown });
                }

                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "Remove",
                    Label = "Remove",
                    CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                    ExecuteAction = () => ParentViewModel.Children.Remove(this)
                });

            }


            // With initializing=true the early return is skipped, and the items data source
            // parameter collection can only be built on this call.
            SetupControlType(true);
            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Detaches the settings node from Children before base cleanup. SetupControlType only
        /// creates and adds settings while Settings is null, so it does not add them back.
        /// </summary>
        protected override void OnUninitializeViewModel()
        {
            if (Settings != null)
                Children.Remove(Settings);

            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Starts from the base builder and then adds the General group and the data and layout
        /// editors. Most editors are shown only for certain Type or FieldType values. Each
        /// condition also names the property whose change makes it re-evaluate. Finally an ancestor
        /// control may add editors for how this control sits inside it.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var owner = base.CreateInspectableObjectBuilder();

            //General Category
            owner.WithCollapsibleGroup(GeneralCategory, g =>
            {
                // Picks a label from App.LabelList. The add callback lets App.AddLabel create a
                // new label and pass it back, and the callback stores it through the Label setter
                // so the node is marked dirty.
                g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
                    {
                        App.AddLabel(l =>
                        {
                            Label = l;
                        });
                    }, new CultureLabelConverter()).IncludeEmpty());
                g.WithEditor(this, a => a.Description, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
                    {
                        App.AddLabel(l =>
                        {
                            Description = l;
                        });
                    }, new CultureLabelConverter()).IncludeEmpty());
                g.WithEditor(this, a => a.DataTag, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.DataTagList)
                                                                .IncludeEmpty());
                // FieldType is only editable for Field and GridColumn controls, re-checked
                // whenever Type changes.
                g.WithEditor(this, a => a.FieldType, new EnumEditorViewModel(typeof(FieldControlType))
                    .WithVisibilityConditional(() => Type == "Field" || Type == "GridColumn", this, a => a.Type));
                g.WithEditor(this, a => a.HeaderLabel, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () =>
                {
                    App.AddLabel(l =>
                    {
                        HeaderLabel = l;
                    });
                }, new CultureLabelConverter()).IncludeEmpty());
                // The radio group name only matters for radio-group fields, so visibility follows
                // FieldType.
                g.WithEditor(this, a => a.RadioGroupName, new TextBoxEditorViewModel<string>().WithVisibilityConditional(() => FieldType == FieldControlType.FieldRadioGroup, this, a => a.FieldType));
                g.WithEditor(this, a => a.Scroll, new EnumEditorViewModel(typeof(ScrollType))
                    .WithVisibilityConditional(() => Type == "Grid", this, a => a.Type));
                // Decimal places apply only to currency and number box fields.
                g.WithEditor(this, a => a.MaxDecimalPlaces, new TextBoxEditorViewModel<int>()
                    .WithVisibilityConditional(() => FieldType == FieldControlType.FieldCurrency || FieldType == FieldControlType.FieldNumberBox, this, a => a.FieldType));
                // Image controls pick their source from App.ImageList, converted by
                // ImageSourceUriConverter.
                g.WithEditor(this, a => a.ImageSourceUri,
                    new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.ImageList, new ImageSourceUriConverter())
                    .IncludeEmpty().WithVisibilityConditional(() => Type == "Image", this, a => a.Type));
                // ViewClass and ViewModelClass are free text and only shown for Feature controls.
                g.WithEditor(this, a => a.ViewClass, new TextBoxEditorViewModel<string>()
                    .WithVisibilityConditional(() => Type == "Feature", this, a => a.Type));
                g.WithEditor(this, a => a.ViewModelClass, new TextBoxEditorViewModel<string>()
                    .WithVisibilityConditional(() => Type == "Feature", this, a => a.Type));
            });

            //Specific to Field
            owner.WithEditor(this, a => a.DataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => DataSourceList)
                .IncludeEmpty());
            owner.WithEditor(this, a => a.DataSourceField, new TextBoxEditorViewModel<string>());
            // Items data source applies to three field types, while the two editors below leave
            // out list box fields.
            owner.WithEditor(this, a => a.ItemsDataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => DataSourceList)
                .IncludeEmpty()
                .WithVisibilityConditional(() => FieldType == FieldControlType.FieldTagBox || FieldType == FieldControlType.FieldSearchableComboBox || FieldType == FieldControlType.FieldListBox, this, a => a.FieldType));
            owner.WithEditor(this, a => a.ItemsDataSourceField, new TextBoxEditorViewModel<string>()
                .WithVisibilityConditional(() => FieldType == FieldControlType.FieldTagBox || FieldType == FieldControlType.FieldSearchableComboBox, this, a => a.FieldType));
            owner.WithEditor(this, a => a.CustomReturnAttribute, new TextBoxEditorViewModel<string>()
                .WithVisibilityConditional(() => FieldType == FieldControlType.FieldTagBox || FieldType == FieldControlType.FieldSearchableComboBox, this, a => a.FieldType));
            // Hyperlink fields choose from App.LookupListList rather than from DataSourceList.
            owner.WithEditor(this, a => a.LookupDataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LookupListList)
                .IncludeEmpty()
                .WithVisibilityConditional(() => FieldType == FieldControlType.FieldHyperlink, this, a => a.FieldType));

            //Specific to Control
            owner.WithEditor(this, a => a.Margin, new MarginEditorViewModel());

            // The ancestor decides by its own Type. Only a Grid adds the row and column group for
            // this control.
            GetAncestorViewModel<ControlViewModel>()?.AddInheritedProperties(owner, this);
            return owner;
        }

        /// <summary>
        /// Catches slot nodes that are removed from Children from outside the setters, such as
        /// through the Remove tree item. It clears the matching slot through its setter so the
        /// field, Resource reference and "Add ..." enablement stay consistent. The check runs
        /// before the base handling.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if( e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach(object o in e.OldItems)
                {
                    if(o==Action)
                    {
                        Action = null;
                    }
                    else if(o==Menu)
                    {
                        Menu = null;
                    }
                    else if (o == Permission)
                    {
                        Permission = null;
                    }
                    else if (o == SelectAction)
                    {
                        SelectAction = null;
                    }
                }
            }
            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// No view of its own: the control is edited inside its enclosing view's document.
        /// </summary>
        public override object GetView(object context = null)
        {
            return null;
        }

        /// <summary>
        /// Idempotent only in part. Settings are created only while Settings is null, and Controls
        /// only while it is null. Items data source parameters are built only when initializing.
        /// Outside initialization, an empty Type or an existing Controls collection stops
        /// everything.
        /// </summary>
        private void SetupControlType(bool initializing)
        {
            if (!initializing)
            {
                if (String.IsNullOrEmpty(Resource.Type) || Controls != null)
                    return;
            }

            // For each type with settings, an existing Resource.Settings is cast to that type's
            // concrete settings class, and a wrong stored type makes the cast throw. When there
            // are no settings, an "AddSettings" menu item is offered instead.
            if (Settings == null)
            {
                switch (Type)
                {
                    case "DataSheet":
                        if (Resource.Settings != null)
                        {
                            Settings = new DataSheetSettingsViewModel((DataSheetSettings)Resource.Settings);
                        }
                        else
                        {
                            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Data Sheet Settings", ExecuteAction = AddSettings });
                        }
                        break;
                    case "Grid":
                        if (Resource.Settings != null)
                        {
                            Settings = new GridSettingsViewModel((GridControlSettings)Resource.Settings);
                        }
                        else
                        {
                            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Grid Settings", ExecuteAction = AddSettings });
                        }
                        break;
                    case "Border":
                        if (Resource.Settings != null)
                        {
                            Settings = new BorderSettingsViewModel((BorderControlSettings)Resource.Settings);
                        }
                        else
                        {
                            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Border Settings", ExecuteAction = AddSettings });
                        }
                        break;
                    case "Image":
                        if (Resource.Settings != null)
                        {
                            Settings = new ImageSettingsViewModel((ImageControlSettings)Resource.Settings);
                        }
                        else
                        {
                            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Image Settings", ExecuteAction = AddSettings });
                        }
                        break;
                    case "Field":
                        if (FieldType == FieldControlType.FieldTagBox)
                        {
                            if (Resource.Settings != null)
                            {
                                Settings = new TagBoxSettingsViewModel((TagBoxSettings)Resource.Settings);
                            }
                            else
                            {
                                TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add TagBox Settings", ExecuteAction = AddSettings });
                            }
                        }
                        else if (FieldType == FieldControlType.FieldReference)
                        {
                            if (Resource.Settings != null)
                            {
                                Settings = new ReferenceSettingsViewModel((ReferenceControlSettings)Resource.Settings);
                            }
                            else
                            {
                                TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Reference Settings", ExecuteAction = AddSettings });
                            }
                        }
                        else if (FieldType == FieldControlType.FieldAddress)
                        {
                            if (Resource.Settings != null)
                            {
                                Settings = new AddressSettingsViewModel((AddressControlSettings)Resource.Settings);
                            }
                            else
                            {
                                TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "AddSettings", Label = "Add Address Settings", ExecuteAction = AddSettings });
                            }
                        }
                        break;
                }
                // Settings are added as a child only when one of the cases above created them.
                if (Settings != null)
                {
                    Children.Add(Settings as ViewModel);
                }
            }

            //add controls resource collection viewmodel
            bool addControlCollection = false;
            // Container types always get a Controls collection. A GridColumn gets one only when
            // its FieldType is a data sheet. For example, a GridColumn with a text field type gets
            // none.
            switch (Type)
            {
                case "Grid":
                case "DataSheet":
                case "ActionBar":
                case "AnchorPanel":
                case "TabPanel":
                case "DataGrid":
                case "TabSection":
                case "AnchorSection":
                case "Border":
                    addControlCollection = true;
                    break;
                case "GridColumn":
                    if (FieldType == FieldControlType.FieldDataSheet)
                    {
                        addControlCollection = true;
                    }
                    break;
            }
            if (addControlCollection == true)
            {
                if (Controls == null)
                {
                    // IsSortedCollection is true only for Grid, which matches
                    // OnInitializeViewModel leaving out Move Up and Move Down under a Grid.
                    Controls = new ResourceCollectionViewModel<ControlViewModel, galnelio.ui.Control>("Control.png", Resource.Controls, c => new ControlViewModel(c))
                    {
                        DisplayName = "Controls",
                        IsSortedCollection = Type == "Grid"
                    };

                    Children.Add(Controls);
                    Controls.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Control...", ExecuteAction = AddControl });
                }
            }

            //add parameter collection to ItemsDataSource field
            if (initializing && Type == "Field")
            {
                switch (FieldType)
                {
                    case FieldControlType.FieldTagBox:
                    case FieldControlType.FieldSearchableComboBox:
                    case FieldControlType.FieldListBox:
                        // An empty ParameterCollection is created so the collection view model
                        // always has a resource list to work on.
                        if (Resource.ItemsDataSourceParameters == null)
                            Resource.ItemsDataSourceParameters = new ParameterCollection();

                        ItemsDataSourceParameters = new ResourceCollectionViewModel<ParameterViewModel, galnelio.parameter.Parameter>("Parameter.png", Resource.ItemsDataSourceParameters, p => new ParameterViewModel(p))
                        {
                            DisplayName = "Items Data Source Parameters"
                        };

                        ItemsDataSourceParameters.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Parameter...", ExecuteAction = AddItemsDataSourceParameter });
                        Children.Add(ItemsDataSourceParameters);
                        break;
                }
            }
        }

        /// <summary>
        /// Called on the ancestor with a descendant as control. The group's editors bind to the
        /// descendant's Grid* properties, whose setters refresh the ancestor's collection.
        /// </summary>
        private void AddInheritedProperties(InspectableObjectBuilder builder, ControlViewModel control)
        {
            switch (Type)
            {
                case "Grid":
                    builder.WithCollapsibleGroup("Grid", g =>
                    {
                        g.WithEditor(control, c => c.GridColumn, new TextBoxEditorViewModel<int>());
                        g.WithEditor(control, c => c.GridRow, new TextBoxEditorViewModel<int>());
                        g.WithEditor(control, c => c.GridColumnSpan, new TextBoxEditorViewModel<int>());
                        g.WithEditor(control, c => c.GridRowSpan, new TextBoxEditorViewModel<int>());
                    });
                    break;
            }
        }

        /// <summary>
        /// A DataSheet gets a new DataSheetActionsViewModel on each call, and every other type
        /// clears the action bar. This needs a View ancestor.
        /// </summary>
        public void ShowControlActions()
        {
            switch(Type)
            {
                case "DataSheet":
                    View.ActionBar.CurrentActions = new DataSheetActionsViewModel();
                    break;
                default:
                    View.ActionBar.CurrentActions = null;
                    break;
            }
        }

        /// <summary>
        /// Creates an empty settings resource of the concrete class that SetupControlType expects
        /// for this Type and FieldType, wraps it, and removes the first "AddSettings" menu item. It
        /// is only reachable from that item.
        /// </summary>
        private void AddSettings()
        {
            switch (Type)
            {
                case "Grid":
                    Resource.Settings = new alnevan.galnelio.ui.GridControlSettings();
                    Settings = new GridSettingsViewModel((GridControlSettings)Resource.Settings);
                    TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    break;
                case "DataSheet":
                    Resource.Settings = new galnelio.ui.DataSheetSettings();
                    Settings = new DataSheetSettingsViewModel((DataSheetSettings)Resource.Settings);
                    TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    break;
                case "Border":
                    Resource.Settings = new galnelio.ui.BorderControlSettings();
                    Settings = new BorderSettingsViewModel((BorderControlSettings)Resource.Settings);
                    TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    break;
                case "Image":
                    Resource.Settings = new galnelio.ui.ImageControlSettings();
                    Settings = new ImageSettingsViewModel((ImageControlSettings)Resource.Settings);
                    TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    break;
                case "Field":
                    if (FieldType == FieldControlType.FieldTagBox)
                    {
                        Resource.Settings = new galnelio.ui.TagBoxSettings();
                        Settings = new TagBoxSettingsViewModel((TagBoxSettings)Resource.Settings);
                        TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    }
                    else if (FieldType == FieldControlType.FieldReference)
                    {
                        Resource.Settings = new galnelio.ui.ReferenceControlSettings();
                        Settings = new ReferenceSettingsViewModel((ReferenceControlSettings)Resource.Settings);
                        TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    }
                    else if (FieldType == FieldControlType.FieldAddress)
                    {
                        Resource.Settings = new galnelio.ui.AddressControlSettings();
                        Settings = new AddressSettingsViewModel((AddressControlSettings)Resource.Settings);
                        TreeMenuItems.Remove(TreeMenuItems.First(timvm => timvm?.Name == "AddSettings"));
                    }
                    break;
            }

            // A new settings node is added, marked dirty so it is saved, and selected, and this
            // node is expanded so the new child is visible.
            if (Settings != null)
                {
                    Children.Add(Settings as ViewModel);
                    Settings.IsDirty = true;
                    Settings.TreeIsSelected = true;
                    TreeIsExpanded = true;
                    NotifyOfPropertyChange(() => Settings);
                }
        }

        /// <summary>
        /// Prompts for a name that must pass IsValidName. A null or empty result, for example after
        /// cancelling, adds nothing.
        /// </summary>
        private void AddEnabledWhen()
        {
            string result = Shell.ShowInput("New Enabled When", 
                                            "Enter a name for the enabled when:", 
                                            "The name of the enabled when is invalid.", 
                                            (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                EnabledWhen.Children.Add(new ConditionalViewModel(new Conditional { Name = result }));
            }
        }

        private void AddVisibleWhen()
        {
            string result = Shell.ShowInput("New Visible When",
                                            "Enter a name for the visible when:", 
                                            "The name of the visible when is invalid.",
                                            (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                VisibleWhen.Children.Add(new ConditionalViewModel(new Conditional { Name = result }));
            }
        }

        private void AddValidation()
        {
            string result = Shell.ShowInput("New Validation", 
                                            "Enter a name for the validation:", 
                                            "The name of the validation is invalid.",
                                            (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                Validations.Children.Add(new ValidationViewModel(new galnelio.ui.Validation { Name = result }));
            }
        }

        /// <summary>
        /// Adds a blank load action straight away, with no name prompt.
        /// </summary>
        private void AddLoadAction()
        {
            LoadActions.Children.Add(new LoadActionViewModel(new galnelio.ui.LoadAction())); 
        }

        /// <summary>
        /// Assigns through Menu so the child is added and selected, Resource.Menu is set, and "Add
        /// Menu..." becomes disabled.
        /// </summary>
        private void AddMenu()
        {
            string result = Shell.ShowInput("New Menu", "Enter a name for the menu:", "The name of the menu is invalid.",
                                                        (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                Menu = new MenuViewModel(new galnelio.ui.Menu { Name = result});
            }
        }

        /// <summary>
        /// Same pattern as AddMenu, applied to the Action slot and its "Add Action..." item.
        /// </summary>
        private void AddAction()
        {
            string result = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.",
                                                        (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                Action = new ActionViewModel(new galnelio.ui.action.Action { Name = result });
            }
        }

        /// <summary>
        /// Uses the same ActionViewModel type as Action but fills the SelectAction slot.
        /// </summary>
        private void AddSelectAction()
        {
            string result = Shell.ShowInput("New Select Action", "Enter a name for the select action:", "The name of the select action is invalid.",
                                                        (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                SelectAction = new ActionViewModel(new galnelio.ui.action.Action { Name = result });
            }
        }

        /// <summary>
        /// Fills the Permission slot with a new permission named by the user.
        /// </summary>
        private void AddPermission()
        {
            string result = Shell.ShowInput("New Permission", "Enter a name for the permission:", "The name of the permission is invalid.",
                                                        (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                Permission = new PermissionViewModel(new galnelio.permission.Permission { Name = result });
            }
        }

        /// <summary>
        /// The prompt view model carries the chosen type and field type, so Accepted is checked
        /// rather than the return value. The new node's constructor runs SetupControlType, so a new
        /// container gets its own Controls collection at once.
        /// </summary>
        private void AddControl()
        {
            ControlPromptViewModel promptViewModel = new ControlPromptViewModel();

            Shell.ShowInput("New Control", "Select a new control:", "The control type is required.", null, promptViewModel);

            if (promptViewModel.Accepted)
            {
                Controls.Children.Add(new ControlViewModel(new galnelio.ui.Control
                {
                    Type = promptViewModel.SelectedType,
                    FieldType = promptViewModel.SelectedFieldType
                }));
            }
        }

        /// <summary>
        /// Adds a named parameter to the collection built only for tag box, searchable combo box
        /// and list box fields.
        /// </summary>
        private void AddItemsDataSourceParameter()
        {
            string result = Shell.ShowInput("New Items Data Source Parameter", 
                                            "Enter a name for the parameter:", 
                                            "The name of the parameter is invalid.",
                                            (n) => { return Shell.ApplicationService.IsValidName(n); }, null);

            if (!String.IsNullOrEmpty(result))
            {
                ItemsDataSourceParameters.Children.Add(new ParameterViewModel(new galnelio.parameter.Parameter { Name = result }));
            }
        }

        /// <summary>
        /// Position is read from the ancestor's Resource.Controls list. For example, with three
        /// controls and this one at index 2 the last slot is taken, so moving down is not allowed.
        /// </summary>
        private bool CanMoveDown()
        {
            List<alnevan.galnelio.ui.Control> controls = GetAncestorViewModel<ControlViewModel>().Resource.Controls;

            if (controls.IndexOf(Resource) == controls.Count - 1)
                return false;

            return true;
        }

        /// <summary>
        /// Disabled for the first control, index 0, since there is no earlier slot.
        /// </summary>
        private bool CanMoveUp()
        {
            List<alnevan.galnelio.ui.Control> controls = GetAncestorViewModel<ControlViewModel>().Resource.Controls;

            if (controls.IndexOf(Resource) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Moves this node one place earlier in the ancestor's Controls children. It relies on
        /// CanMoveUp, since at index 0 the target index would be -1.
        /// </summary>
        private void MoveUp()
        {
            ControlViewModel parent = GetAncestorViewModel<ControlViewModel>();
            
            int index = parent.Controls.Children.IndexOf(this);

            parent.Controls.Children.Move(index, index - 1);
        }

        /// <summary>
        /// Moves one place later. It relies on CanMoveDown ruling out the last position.
        /// </summary>
        private void MoveDown()
        {
            ControlViewModel parent = GetAncestorViewModel<ControlViewModel>();

            int index = parent.Controls.Children.IndexOf(this);

            parent.Controls.Children.Move(index, index + 1);
        }

        /// <summary>
        /// parent is the node that will receive the copy, and both it and this control need an
        /// AppViewModel ancestor. The clone is built from a copy of the Resource through a new
        /// ControlViewModel, so its children are rebuilt by the constructor. It is returned without
        /// being added to parent.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            string parentRootName = parent.GetAncestorViewModel<AppViewModel>().RootName;
            string rootName = GetAncestorViewModel<AppViewModel>().RootName;

            ControlViewModel clone = new ControlViewModel(new galnelio.ui.Control(Resource));

            // PropertiesSearch.Replace rewrites this control's root name to the target parent's,
            // over the clone and all its descendants.
            PropertiesSearch.Replace(rootName, parentRootName, clone.GetThisAndDescendants<ViewModel>());

            return clone;
        }
    }
}
