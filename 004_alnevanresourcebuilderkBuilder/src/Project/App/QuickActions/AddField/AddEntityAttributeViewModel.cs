/*
 * Wizard step that adds one attribute to an existing entity definition of the enclosing app. The
 * user picks a target entity definition and a data type, and types a name, label and description.
 * Choosing the Entity data type shows the linked app, linked entity definition and cardinality
 * pickers, and picking a linked app rebuilds the list of definitions that can be linked. Every
 * selection change re-raises CanNavigationMoveNext, which gates the wizard. Finish writes two
 * labels into the app's label list and appends the new attribute to the chosen entity definition,
 * with its label and description pointing at those label keys.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Project.Templates.Hub;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;
using Gemini.Modules.Inspector.Inspectors;
using AttributeCardinality = alnevan.resourcebuilder.kBuilder.Project.Templates.Hub.EntityAttributeViewModel.AttributeCardinality;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddField
{
    /// <summary>
    /// Exported for composition with a non-shared policy, so each resolution yields a fresh
    /// instance with empty inputs.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddEntityAttributeViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation
    {
        private string _attributeName = string.Empty;
        private string _label = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Holds an enum member name from DataTypes, not the enum value; Finish parses it back.
        /// </summary>
        private string _selectedDataType;
        private string _selectedLinkedEntityApp;
        private bool _isLinkedEntityAppsVisible = false;
        private bool _isCardinalitiesVisible = false;
        private OwnerObservableCollection<EntityDefViewModel> _entityDefs;
        private EntityDefViewModel _selectedEntityDef = null;
        private OwnerObservableCollection<string> _linkedEntityDefs = null;
        private string _selectedLinkedEntityDef = null;
        /// <summary>
        /// Parallels the hub template's cardinality enum; Finish converts it to the galnelio
        /// Cardinality by member name.
        /// </summary>
        private AttributeCardinality _selectedCardinality;
        private bool _isLinkedEntityDefsVisible = false;
        private bool _isConfigurable;

        public override string Name { get { return "Add Entity Attribute"; } set { } }
        /// <summary>
        /// Filled once in the constructor with the names of EntityAttributeDataType, minus
        /// Calculated, in alphabetical order.
        /// </summary>
        public OwnerObservableCollection<string> DataTypes { get; private set; }
        public string SelectedDataType
        {
            get { return _selectedDataType; }
            set
            {
                if (_selectedDataType != value)
                {
                    _selectedDataType = value;
                    DirtyNotifyOfPropertyChange(() => SelectedDataType);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                    // Only the Entity type needs a target, so the three linked-entity pickers are
                    // shown for it and hidden for every other type. Earlier linked selections are
                    // kept, but Finish ignores them unless the type is Entity.
                    if (value == EntityAttributeDataType.Entity.ToString())
                    {
                        IsLinkedEntityAppsVisible = true;
                        IsLinkedEntityDefsVisible = true;
                        IsCardinalitiesVisible = true;
                    }
                    else
                    {
                        IsLinkedEntityAppsVisible = false;
                        IsLinkedEntityDefsVisible = false;
                        IsCardinalitiesVisible = false;
                    }
                }
            }
        }
        public OwnerObservableCollection<string> LinkedEntityApps { get; private set; }
        public string SelectedLinkedEntityApp
        {
            get { return _selectedLinkedEntityApp; }
            set
            {
                if (_selectedLinkedEntityApp != value)
                {
                    _selectedLinkedEntityApp = value;
                    DirtyNotifyOfPropertyChange(() => SelectedLinkedEntityApp);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                    // A null selection leaves the previous LinkedEntityDefs list in place.
                    if (value != null)
                    {
                        // Candidate names come from two sources: the entity definitions of every
                        // referenced app whose root name equals the chosen app, plus this app's
                        // own definitions when the chosen app is this app's name. Names are
                        // de-duplicated and sorted, so a definition reachable both ways shows
                        // once. Assigning the new list also clears SelectedLinkedEntityDef through
                        // the LinkedEntityDefs setter, so the user must pick again.
                        AppViewModel AppViewModel = this.GetAncestorViewModel<AppViewModel>();
                        LinkedEntityDefs = new OwnerObservableCollection<string>(AppViewModel.References
                                                                                  .Where(r =>
                                                                                  r.AppFromReferenceApp != null &&
                                                                                  Shell.ApplicationService.
                                                                                  GetAppRootName(
                                                                                  r.AppFromReferenceApp) == value)
                                                                                  .SelectMany(a => a.
                                                                                  AppFromReferenceApp.EntityDefs)
                                                                                  .Concat(
                                (AppViewModel.Name == value) ? AppViewModel.EntityDefs.GetChildren<EntityDefViewModel>().
                                Select(ed => ed.Resource) : Enumerable.Empty<galnelio.entity.EntityDef>())
                                .Select(ed => ed.Name)
                                .Distinct()
                                .OrderBy(s => s));
                    }
                }
            }
        }
        public bool IsLinkedEntityAppsVisible
        {
            get { return _isLinkedEntityAppsVisible; }
            set
            {
                if (_isLinkedEntityAppsVisible != value)
                {
                    _isLinkedEntityAppsVisible = value;
                    DirtyNotifyOfPropertyChange(() => IsLinkedEntityAppsVisible);
                }
            }
        }
        public bool IsCardinalitiesVisible
        {
            get { return _isCardinalitiesVisible; }
            set
            {
                if (_isCardinalitiesVisible != value)
                {
                    _isCardinalitiesVisible = value;
                    NotifyOfPropertyChange(() => IsCardinalitiesVisible);
                }
            }
        }
        public OwnerObservableCollection<EntityDefViewModel> EntityDefs
        {
            get { return _entityDefs; }

            set
            {
                // Replacing the list always clears the selection, because the old item need not be
                // in the new list.
                if (!ReferenceEquals(_entityDefs, value))
                {
                    _entityDefs = value;
                    SelectedEntityDef = null;
                    DirtyNotifyOfPropertyChange(() => EntityDefs);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public OwnerObservableCollection<EnumValueViewModel<AttributeCardinality>> Cardinalities { get; private set; }
        public EntityDefViewModel SelectedEntityDef
        {
            get { return _selectedEntityDef; }

            set
            {
                if (!ReferenceEquals(_selectedEntityDef, value))
                {
                    _selectedEntityDef = value;
                    DirtyNotifyOfPropertyChange(() => SelectedEntityDef);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public OwnerObservableCollection<string> LinkedEntityDefs
        {
            get { return _linkedEntityDefs; }

            set
            {
                // Uses reference comparison, so an equal but newly built list still counts as a
                // change and clears the selection.
                if (!ReferenceEquals(_linkedEntityDefs, value))
                {
                    _linkedEntityDefs = value;
                    SelectedLinkedEntityDef = null;
                    DirtyNotifyOfPropertyChange(() => LinkedEntityDefs);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public string SelectedLinkedEntityDef
        {
            get { return _selectedLinkedEntityDef; }

            set
            {
                if (_selectedLinkedEntityDef != value)
                {
                    _selectedLinkedEntityDef = value;
                    DirtyNotifyOfPropertyChange(() => SelectedLinkedEntityDef);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public AttributeCardinality SelectedCardinality
        {
            get { return _selectedCardinality; }

            set
            {
                if (_selectedCardinality != value)
                {
                    _selectedCardinality = value;
                    NotifyOfPropertyChange(() => SelectedCardinality);
                }
            }
        }
        public bool IsLinkedEntityDefsVisible
        {
            get { return _isLinkedEntityDefsVisible; }
            set
            {
                if (_isLinkedEntityDefsVisible != value)
                {
                    _isLinkedEntityDefsVisible = value;
                    DirtyNotifyOfPropertyChange(() => IsLinkedEntityDefsVisible);
                }
            }
        }
        public string AttributeName
        {
            get
            {
                return this._attributeName;
            }
            set
            {
                // Strips spaces, apostrophes and parentheses, so typing "Total Cost (net)" stores
                // "TotalCostnet".
                this._attributeName = (value
                    .Replace(" ", string.Empty)
                    .Replace("'", string.Empty)
                    .Replace("(", string.Empty)
                    .Replace(")", string.Empty));
                NotifyOfPropertyChange(() => AttributeName);
                NotifyOfPropertyChange(() => CanNavigationMoveNext);
                // The emptiness check tests the incoming value, not the stripped one. It runs
                // after the field and notifications have changed, so an empty input is stored
                // first and then the setter throws.
                if(string.IsNullOrEmpty(value))
                {
                    throw new Exception("Invalid Attribute Name");
                }
               
            }
        }
        public string Label
        {
            get
            {
                return this._label;
            }
            set
            {
                // The first label typed seeds AttributeName (sanitized by its setter) and
                // Description while they are empty; once they hold text, later label edits leave
                // them alone.
                this._label = value;
                // If the label is empty while AttributeName is also empty, the AttributeName
                // setter throws, which skips the Description copy and the Label notification
                // below.
                if (string.IsNullOrEmpty(AttributeName))
                {
                    AttributeName = value;
                }
                if(string.IsNullOrEmpty(Description))
                {
                    Description = value;
                }
                NotifyOfPropertyChange(() => Label);
 
            }
        }
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
        public bool IsConfigurable
        {
            get { return _isConfigurable; }

            set
            {
                if (_isConfigurable != value)
                {
                    _isConfigurable = value;
                    NotifyOfPropertyChange(() => IsConfigurable);
                }
            }
        }

        /// <summary>
        /// True only when a name, a target entity definition and a data type are set, and, for the
        /// Entity type, both a linked app and a linked definition. Label, description, cardinality
        /// and IsConfigurable are not required.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (string.IsNullOrEmpty(AttributeName))
                {
                    return false;
                }
                if (SelectedEntityDef == null)
                {
                    return false;
                }
                if (SelectedDataType == null)
                {
                    return false;
                }
                if (SelectedDataType == EntityAttributeDataType.Entity.ToString() &&
                   (string.IsNullOrEmpty(SelectedLinkedEntityApp) || string.IsNullOrEmpty(SelectedLinkedEntityDef)))
                {
                    return false;
                }
                return true;
            }
        }

        public AddEntityAttributeViewModel()
        {
            // DataTypes depends on nothing else, so it is built here; the lists that need the
            // enclosing AppViewModel are built in OnInitializeViewModel.
            this.DataTypes = new OwnerObservableCollection<string>(Enum
                .GetNames(typeof(EntityAttributeDataType))
                .Where(s => s != EntityAttributeDataType.Calculated.ToString())
                .OrderBy(s => s));
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
            // Assigning EntityDefs goes through its setter, which clears SelectedEntityDef, so the
            // step opens with no target chosen.
            EntityDefs = new OwnerObservableCollection<EntityDefViewModel>(
                 this.GetAncestorViewModel<AppViewModel>()
                 .EntityDefs.GetChildren<EntityDefViewModel>().OrderBy(ed => ed.Name));
            // These names feed SelectedLinkedEntityApp, which matches them against reference app
            // root names and this app's own name.
            LinkedEntityApps = new OwnerObservableCollection<string>(this.GetAncestorViewModel<AppViewModel>().AppListIncludingSelf.OrderBy(s => s));
            // One entry per AttributeCardinality value in declaration order, each paired with its
            // display name for the picker.
            Cardinalities = new OwnerObservableCollection<EnumValueViewModel<AttributeCardinality>>(Enum.GetValues(typeof(AttributeCardinality))
                                                              .Cast<AttributeCardinality>()
                                                              .Select(x =>
                                                              new EnumValueViewModel<AttributeCardinality>
                                                              { Value = x, DisplayName = DisplayNameHelper.GetDisplayName(x) }));
        }

        /// <summary>
        /// Both answers are fixed: FinishNavigation always reports false, and BeforeFinish never
        /// blocks the finish.
        /// </summary>
        bool IFinishNavigation.FinishNavigation()
        {
                       return false;
        }
        bool IFinishNavigation.BeforeFinish()
        {
            return true;
        }
        void IFinishNavigation.Finish()
        {
            // All edits below happen inside one AppChanging scope, which is disposed even if a
            // step throws.
            using (new AppChanging())
            {
                var AppViewModel = this.GetAncestorViewModel<AppViewModel>();
                // Label keys combine the entity and attribute names; for entity Order and
                // attribute TotalCost they are Order_TotalCostLabel and
                // Order_TotalCostDescription.
                var nameLabel=SelectedEntityDef.Name + "_" + AttributeName +"Label";
                var nameDesc=SelectedEntityDef.Name + "_" + AttributeName +"Description";
                // First throws if no culture has the default code, and it runs before any label or
                // attribute is added.
                var culture = AppViewModel.Cultures.First(c => c.Code == AppViewModel.DefaultCultureCode);
                AppViewModel.Labels.Children.Add(new LabelViewModel(new alnevan.galnelio.culture.Label() { Key = nameLabel,
                                                                                                   Value = Label }));
                AppViewModel.Labels.Children.Add(new LabelViewModel(new alnevan.galnelio.culture.Label() { Key = nameDesc,
                                                                                                   Value = Description }));
                // SelectedDataType holds an enum name from DataTypes, so parsing it back yields
                // the chosen member.
                var dataType = alnevan.galnelio.utility.EnumHelper<EntityAttributeDataType>.Parse(SelectedDataType);
                 // The attribute's Label and Description store bracketed keys such as
                 // [Order_TotalCostLabel] rather than text; the text lives in the labels added
                 // above. For Entity, LinkedEntityDefName is the composite of the linked app and
                 // definition names, and the cardinality is mapped between the two enums by member
                 // name. Other types get null and the default cardinality.
                 SelectedEntityDef.Attributes.Children.Add(new AttributeViewModel(new EntityDefAttribute
                 {
                      Name = AttributeName,
                      Label = "[" + nameLabel + "]",
                      Description = "[" + nameDesc + "]",
                      DataType = dataType,
                      LinkedEntityDefName = dataType == EntityAttributeDataType.Entity ? ObjectNameHelper.CreateCompositeObjectName(SelectedLinkedEntityApp , SelectedLinkedEntityDef) : null,
                      Cardinality =  dataType == EntityAttributeDataType.Entity ? alnevan.galnelio.utility.EnumHelper<Cardinality>.Parse(SelectedCardinality.ToString()) :  default,
                      IsConfigurable = IsConfigurable
                 }));
            }
        }

    }
}
