/*
 * Gathers, for each entity type that has cost units, an ordered list of cost item statuses with
 * per-cost-unit flags, and turns them into app entities at the end of navigation. OnActivate syncs
 * the list with the entity types found in the sibling AddCostUnitConfigurationViewModel, and
 * AddStatus and RemoveStatus edit the selected type's statuses. CanNavigationMoveNext is refreshed
 * after each add, remove or status property change. Persist and Hydrate round-trip the state
 * through XML, and AllHydrated then resolves the stored names back to view model objects. Finish
 * builds a nested entity tree under the CostUnitConfiguration entity that the cost unit step
 * added.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using Caliburn.Micro;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost;

[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
public class AddCostStatusConfigurationViewModel: ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
{
    public override string Name
    {
        get { return "Add Cost Status Configuration"; }
        // Assignments are ignored, so the displayed name stays fixed.
        set { }
    }

    /// <summary>
    /// One entry per entity type; OnActivate keeps it matched to the entity types in the cost unit
    /// step.
    /// </summary>
    private OwnerObservableCollection<CostItemStatusConfiguration> _costItemStatusConfigurations = new ();

    public OwnerObservableCollection<CostItemStatusConfiguration> CostItemStatusConfigurations
    {
        get { return _costItemStatusConfigurations; }
        set
        {
            if (_costItemStatusConfigurations != value)
            {
                _costItemStatusConfigurations = value;
                DirtyNotifyOfPropertyChange(nameof(CostItemStatusConfigurations));
            }
        }
    }

    private CostItemStatusConfiguration _selectedCostItemStatusConfiguration;

    /// <summary>
    /// Changing the selection also refreshes both command guards, because each one reads this
    /// property.
    /// </summary>
    public CostItemStatusConfiguration SelectedCostItemStatusConfiguration
    {
        get { return _selectedCostItemStatusConfiguration; }
        set
        {
            if (_selectedCostItemStatusConfiguration != value)
            {
                _selectedCostItemStatusConfiguration = value;
                DirtyNotifyOfPropertyChange(nameof(SelectedCostItemStatusConfiguration));
                NotifyOfPropertyChange(() => CanAddStatus);
                NotifyOfPropertyChange(() => CanRemoveStatus);
            }
        }
    }

    public bool CanAddStatus => SelectedCostItemStatusConfiguration != null;

    /// <summary>
    /// Needs both a selected entity type and a selected status inside it, so the null-conditional
    /// yields false when either is missing.
    /// </summary>
    public bool CanRemoveStatus => SelectedCostItemStatusConfiguration?.SelectedStatusConfiguration != null;

    /// <summary>
    /// Moving on is allowed only when every entity type has at least one status, at least one
    /// status marked default, and no status with a null or empty name. An empty list passes because
    /// Any finds nothing to fail. Several defaults are accepted.
    /// </summary>
    public bool CanNavigationMoveNext
    {
        get
        {
            // The lambda returns true for a failing entry. Example: statuses {Open default, "" }
            // returns true because one name is empty, while {Open default, Closed} returns false.
            var anyItemTypeFails = CostItemStatusConfigurations.Any(cs =>
            {
                if (cs.StatusConfigurations.Any())
                {
                    var hasDefault = cs.StatusConfigurations.Any(sc => sc.IsDefault);
                    if (hasDefault)
                    {
                        return cs.StatusConfigurations.Any(sc => string.IsNullOrEmpty(sc.Name));
                    }
                }

                return true;
            });
            if (anyItemTypeFails)
            {
                return false;
            }

            return true;
        }
    }

    [SuppressMessage("Maintainability", "CA1501")]
    protected override void OnActivate()
    {
        //add current entity def in cuc list
        var entityDefs = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<AddCostUnitConfigurationViewModel>().First()
            .CostUnitConfigurations.Select(cuc => cuc.EntityDef).Distinct().OrderBy(s => s).ToArray();
        // Adds an empty entry for each entity type that is new since the last activation, keeping
        // the existing entries and their statuses.
        foreach (var entityDef in entityDefs)
        {
            if (!CostItemStatusConfigurations.Any(c=>c.EntityDef == entityDef))
            {
                CostItemStatusConfigurations.Add(new CostItemStatusConfiguration(this){EntityDef = entityDef});
            }
        }

        // Iterates over a snapshot copy because entries are removed from the collection inside the
        // loop.
        foreach (var status in CostItemStatusConfigurations.ToArray())
        {
            if (!entityDefs.Any(ed => ed == status.EntityDef))
            {
                CostItemStatusConfigurations.Remove(status);
            }
        }

        // First throws when the list is empty, so this step needs at least one cost unit entity
        // type before it activates.
        SelectedCostItemStatusConfiguration = CostItemStatusConfigurations.First();
        base.OnActivate();
    }

    /// <summary>
    /// Requires a selected entity type, which CanAddStatus guards. The new status ranks one past
    /// the current highest and gets one CostUnitSetting per cost unit configured for that entity
    /// type, with all flags false.
    /// </summary>
    public void AddStatus()
    {
        var costUnitConfigurationVm = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<AddCostUnitConfigurationViewModel>().First();
        int rank = 1;
        if (SelectedCostItemStatusConfiguration.StatusConfigurations.Count > 0)
        {
            // Uses the maximum rather than the count, so ranks 1 and 3 give 4 even after a removal
            // has left a gap.
            rank = SelectedCostItemStatusConfiguration.StatusConfigurations.Max(sc => sc.Rank) + 1;
        }
        var status = new StatusConfiguration() { Rank = rank };
        status.CostUnitSettings.AddRange(costUnitConfigurationVm.CostUnitConfigurations
            .Where(cuc => cuc.EntityDef == SelectedCostItemStatusConfiguration.EntityDef).Select(cuc => new CostUnitSetting(status) {CostUnitDefinition = cuc}));

        // Subscribes so that edits to the name or the default flag re-evaluate
        // CanNavigationMoveNext.
        status.PropertyChanged += OnStatusPropertyChanged;

        SelectedCostItemStatusConfiguration.StatusConfigurations.Add(status);
        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    void OnStatusPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
    {
        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    /// <summary>
    /// Requires a selected status, which CanRemoveStatus guards. The handler is detached before
    /// removal so the removed status stops raising navigation refreshes.
    /// </summary>
    public void RemoveStatus()
    {
        SelectedCostItemStatusConfiguration.SelectedStatusConfiguration.PropertyChanged -= OnStatusPropertyChanged;
        SelectedCostItemStatusConfiguration.StatusConfigurations.Remove(SelectedCostItemStatusConfiguration.SelectedStatusConfiguration);
        // Clearing the selection makes the child notify CanRemoveStatus, which disables the
        // command again.
        SelectedCostItemStatusConfiguration.SelectedStatusConfiguration = null;
        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    bool IFinishNavigation.FinishNavigation()
    {
        // Returns false in every case.
        return false;
    }

    bool IFinishNavigation.BeforeFinish()
    {
        // Returns true in every case.
        return true;
    }

    /// <summary>
    /// Attaches the statuses to the CostUnitConfiguration entity from the cost unit step, then
    /// registers that step's entity set with the app. First throws when that entity is absent.
    /// </summary>
    void IFinishNavigation.Finish()
    {
        var appVm = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<ApplicationInfoViewModel>().First().App;
        var costUnitVm = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<AddCostUnitConfigurationViewModel>().First();
        var appName = appVm.RootName;

        // All entity edits below, and the registration of the entity set, happen inside this
        // AppChanging scope.
        using (new AppChanging())
        {
            var costUnitConfigEntity = costUnitVm.AddedEntitySet.GetEntities().First(e => e.EntityDef == "alnevan_Cost.CostUnitConfiguration");
            var costStatusConfigEntitySet = new EntitySet();
            // This attribute is added even when no statuses exist, in which case the set stays
            // empty.
            costUnitConfigEntity.AddAttribute("CostItemStatusConfig", EntityAttributeDataType.Entity, costStatusConfigEntitySet);

            // One CostItemStatusConfig entity is made per status, not per entity type, and each
            // holds a single CostItemStatus in its own set.
            foreach (var statusConfig in CostItemStatusConfigurations)
            {
                foreach (var status in statusConfig.StatusConfigurations)
                {
                    // ClientIds are built from names. For an entity named Invoice with a status
                    // Open this gives Invoice_Config_CostItemStatuses_Open, so two statuses with
                    // the same name under one type produce the same ClientId.
                    var costStatusConfigEntity = new Entity("alnevan_Cost.CostItemStatusConfig")
                        { EntityType = default, ClientId = $"{statusConfig.EntityDef.EntityName}_Config_CostItemStatuses_{status.Name}" };
                    // The entity definition name is combined with the app's root name through
                    // ObjectNameHelper rather than stored bare.
                    costStatusConfigEntity.AddAttribute("AppEntityDefName", EntityAttributeDataType.String,
                        ObjectNameHelper.CreateCompositeObjectName(appName, statusConfig.EntityDef.EntityName));
                    costStatusConfigEntity.AddAttribute("AppLabel", EntityAttributeDataType.String, statusConfig.EntityDef.EntityLabel);

                    var statusEntitySet = new EntitySet();
                    var statusEntity = new Entity("alnevan_Cost.CostItemStatus")
                        { EntityType = default, ClientId = $"{statusConfig.EntityDef.EntityName}_CostItemStatus_{status.Name}" };
                    statusEntity.AddAttribute("Name", EntityAttributeDataType.String, status.Name);
                    statusEntity.AddAttribute("Rank", EntityAttributeDataType.Integer, (long)status.Rank);
                    statusEntity.AddAttribute("IsDefault", EntityAttributeDataType.Boolean, status.IsDefault);
                    var costUnitSettingEntitySet = new EntitySet();

                    // Each CostItemStatus owns its CostUnitSetting set, and each setting in turn
                    // owns a set holding one CostUnitDefinition entity.
                    foreach (var costUnitSetting in status.CostUnitSettings)
                    {
                        var costUnitSettingEntity =
                            new Entity("alnevan_Cost.CostUnitSetting") { EntityType = default, ClientId = $"{statusConfig.EntityDef.EntityName}_CostItemStatus_{status.Name}_CostUnit_{costUnitSetting.CostUnitDefinition.CostUnit}" };
                        costUnitSettingEntity.AddAttribute("IsActive", EntityAttributeDataType.Boolean, costUnitSetting.IsActive);
                        costUnitSettingEntity.AddAttribute("IsCounted", EntityAttributeDataType.Boolean, costUnitSetting.IsCounted);
                        costUnitSettingEntity.AddAttribute("IsEditable", EntityAttributeDataType.Boolean, costUnitSetting.IsEditable);

                        var costUnitDefEntitySet = new EntitySet();
                        // The definition ClientId leaves out the status, so for a given entity
                        // type and cost unit it has the same value under every status.
                        var costUnitDefEntity =
                            new Entity("alnevan_Cost.CostUnitDefinition")
                                { EntityType = default, ClientId = $"{statusConfig.EntityDef.EntityName}_CostUnit_{costUnitSetting.CostUnitDefinition.CostUnit}" };
                        costUnitDefEntitySet.AddEntity(costUnitDefEntity);


                        // Marks the definition link with the Owner reference type.
                        costUnitSettingEntity.AddAttribute("Definition", EntityAttributeDataType.Entity, costUnitDefEntitySet).ReferenceType =
                            EntityReferenceType.Owner;

                        costUnitSettingEntitySet.AddEntity(costUnitSettingEntity);
                    }

                    statusEntity.AddAttribute("CostUnitSetting", EntityAttributeDataType.Entity, costUnitSettingEntitySet);

                    statusEntitySet.AddEntity(statusEntity);
                    costStatusConfigEntity.AddAttribute("Status", EntityAttributeDataType.Entity, statusEntitySet);

                    costStatusConfigEntitySet.AddEntity(costStatusConfigEntity);
                }
            }

            // Wraps the cost unit step's AddedEntitySet, which now includes the status attributes
            // added above.
            appVm.EntitySets.Add(new EntitySetViewModel(costUnitVm.AddedEntitySet));
        }
    }

    /// <summary>
    /// Writes one AddCostStatusConfiguration element holding one CostStatusConfiguration per entity
    /// type, its StatusConfiguration children and their CostUnitSetting children. Objects are
    /// stored by name, so EntityDef and CostUnit strings stand in for the object references.
    /// </summary>
    void IHandleXml.Persist(XElement element)
    {
        var costStatusConfigRootElement = new XElement("AddCostStatusConfiguration");
        foreach (var statusConfig in CostItemStatusConfigurations)
        {
            var costStatusConfigElement = new XElement("CostStatusConfiguration");
            costStatusConfigElement.AddAttribute("EntityDef", statusConfig.EntityDef.EntityName);
            foreach (var status in statusConfig.StatusConfigurations)
            {
                var statusConfigElement = new XElement("StatusConfiguration");
                statusConfigElement.AddAttribute("Name", status.Name);
                statusConfigElement.AddAttribute("Rank", status.Rank);
                statusConfigElement.AddAttribute("IsDefault", status.IsDefault);
                foreach (var costUnitSetting in status.CostUnitSettings)
                {
                    var costUnitSettingElement = new XElement("CostUnitSetting");
                    // Only the cost unit's key is written, and AllHydrated uses it to find the
                    // definition again.
                    costUnitSettingElement.AddAttribute("CostUnit", costUnitSetting.CostUnitDefinition.CostUnit);
                    costUnitSettingElement.AddAttribute("IsActive", costUnitSetting.IsActive);
                    costUnitSettingElement.AddAttribute("IsCounted", costUnitSetting.IsCounted);
                    costUnitSettingElement.AddAttribute("IsEditable", costUnitSetting.IsEditable);

                    statusConfigElement.Add(costUnitSettingElement);
                }

                costStatusConfigElement.Add(statusConfigElement);
            }

            costStatusConfigRootElement.Add(costStatusConfigElement);
        }

        element.Add(costStatusConfigRootElement);
    }

    /// <summary>
    /// Rebuilds the entries from the Persist layout and appends them to the current collection.
    /// Element returns null when the AddCostStatusConfiguration child is missing, and the following
    /// call then throws. Object references are left unresolved here.
    /// </summary>
    void IHandleXml.Hydrate(XElement element)
    {
        var costStatusConfigs = element.Element("AddCostStatusConfiguration").Elements("CostStatusConfiguration");
        foreach (var costStatusConfig in costStatusConfigs)
        {
            // Only the name is stored; EntityDef stays null until AllHydrated matches it to an
            // entity view model.
            var statusConfig = new CostItemStatusConfiguration(this) { EntityDefName = costStatusConfig.GetString("EntityDef") };   
            
            var statusConfigs = costStatusConfig.Elements("StatusConfiguration");
            foreach (var xStatus in statusConfigs)
            {
                // Statuses read back from XML get the same PropertyChanged handler as statuses
                // made by AddStatus, so edits to them refresh CanNavigationMoveNext.
                var status = new StatusConfiguration()
                    { Name = xStatus.GetString("Name"), IsDefault = xStatus.GetBool("IsDefault"), Rank = xStatus.GetInt("Rank") };
                status.PropertyChanged += OnStatusPropertyChanged;

                var costUnitSettings = xStatus.Elements("CostUnitSetting");
                foreach (var xCostUnitSetting in costUnitSettings)
                {
                    // The constructor sets StatusConfiguration before the initializer runs, so
                    // IsActive can already clear the other settings added to this status before
                    // it.
                    var costUnitSetting = new CostUnitSetting(status)
                    {
                        IsActive = xCostUnitSetting.GetBool("IsActive"),
                        IsCounted = xCostUnitSetting.GetBool("IsCounted"),
                        IsEditable = xCostUnitSetting.GetBool("IsEditable"),
                        CostUnit = xCostUnitSetting.GetString("CostUnit")
                    };

                    status.CostUnitSettings.Add(costUnitSetting);
                }

                statusConfig.StatusConfigurations.Add(status);
            }
            CostItemStatusConfigurations.Add(statusConfig);
        }
    }

    /// <summary>
    /// Runs after every step has hydrated, because it needs the entities and cost unit
    /// configurations from sibling steps. Names that find no match leave EntityDef or
    /// CostUnitDefinition null.
    /// </summary>
    void IHandleXml.AllHydrated()
    {
        var addEntitiesVm = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<AddEntitiesViewModel>().First();
        var costUnitConfigurationVm = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<AddCostUnitConfigurationViewModel>().First();
        // Only entities flagged as cost entities are candidates for matching.
        var costableEntities = addEntitiesVm.GetChildren<AddEntityViewModel>().Where(e => e.IsCost);
        foreach (var costStatusConfig in CostItemStatusConfigurations)
        {
            if (!string.IsNullOrEmpty(costStatusConfig.EntityDefName))
            {
                costStatusConfig.EntityDef =
                    costableEntities.FirstOrDefault(e => e.EntityName == costStatusConfig.EntityDefName);
            }

            foreach (var status in costStatusConfig.StatusConfigurations)
            {
                foreach (var costUnitSetting in status.CostUnitSettings)
                {
                    // Matches on both the cost unit key and the owning entity name, since the same
                    // cost unit key can appear under several entity types.
                    costUnitSetting.CostUnitDefinition = costUnitConfigurationVm.CostUnitConfigurations.FirstOrDefault(cuc =>
                        cuc.CostUnit == costUnitSetting.CostUnit && cuc.EntityDef.EntityName == costStatusConfig.EntityDefName);
                }
            }
        }
    }

    /// <summary>
    /// One entity type's status list, together with the status currently selected in it.
    /// </summary>
    public sealed class CostItemStatusConfiguration : PropertyChangedBase
    {
        /// <summary>
        /// Held so that a change of selection can refresh the parent's CanRemoveStatus.
        /// </summary>
        private AddCostStatusConfigurationViewModel _parent;
        /// <summary>
        /// Set only by Hydrate, and used by AllHydrated as the lookup key for EntityDef.
        /// </summary>
        public string EntityDefName { get; set; }

        private AddEntityViewModel _entityDef;

        public AddEntityViewModel EntityDef
        {
            get { return _entityDef; }
            set
            {
                if (_entityDef != value)
                {
                    _entityDef = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private OwnerObservableCollection<StatusConfiguration> _statusConfigurations;

        public OwnerObservableCollection<StatusConfiguration> StatusConfigurations
        {
            get { return _statusConfigurations; }
            set
            {
                if (_statusConfigurations != value)
                {
                    _statusConfigurations = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private StatusConfiguration _selectedStatusConfiguration;

        public StatusConfiguration SelectedStatusConfiguration
        {
            get { return _selectedStatusConfiguration; }
            set
            {
                if (_selectedStatusConfiguration != value)
                {
                    _selectedStatusConfiguration = value;
                    NotifyOfPropertyChange();
                    // The parent's remove command depends on this selection, so it is notified
                    // here as well as locally.
                    _parent.NotifyOfPropertyChange(() => _parent.CanRemoveStatus);
                }
            }
        }


        public CostItemStatusConfiguration(AddCostStatusConfigurationViewModel parent)
        {
            _parent = parent;
            StatusConfigurations = new OwnerObservableCollection<StatusConfiguration>();
        }
    }

    /// <summary>
    /// One named status with its rank, its default flag and one setting per cost unit.
    /// </summary>
    public sealed class StatusConfiguration : PropertyChangedBase
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private int _rank;
        public int Rank
        {
            get { return _rank; }
            set
            {
                if (_rank != value)
                {
                    _rank = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private bool _isDefault;
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                if (_isDefault != value)
                {
                    _isDefault = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private OwnerObservableCollection<CostUnitSetting> _costUnitSettings;

        public OwnerObservableCollection<CostUnitSetting> CostUnitSettings
        {
            get { return _costUnitSettings; }
            set
            {
                if (_costUnitSettings != value)
                {
                    _costUnitSettings = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public StatusConfiguration()
        {
            CostUnitSettings = new OwnerObservableCollection<CostUnitSetting>();
        }
    }

    /// <summary>
    /// Flags for one cost unit within one status. The back reference to the owning status is what
    /// lets IsActive clear its siblings.
    /// </summary>
    public sealed class CostUnitSetting : PropertyChangedBase
    {
        private AddCostUnitConfigurationViewModel.CostUnitConfiguration _costUnitDefinition;

        public AddCostStatusConfigurationViewModel.StatusConfiguration StatusConfiguration { get; private set; }
        /// <summary>
        /// Filled only by Hydrate, where it is the stored key that AllHydrated resolves into
        /// CostUnitDefinition.
        /// </summary>
        public string CostUnit { get; set; }

        public AddCostUnitConfigurationViewModel.CostUnitConfiguration CostUnitDefinition
        {
            get { return _costUnitDefinition; }
            set
            {
                if (_costUnitDefinition != value)
                {
                    _costUnitDefinition = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private bool _isActive;

        /// <summary>
        /// At most one setting per status stays active through this setter. Turning one on turns
        /// off the others in the same status, and turning one off leaves the rest alone.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;

                    // The recursion stops at once, because siblings are only ever set to false,
                    // and that branch does nothing more.
                    if (value)
                    {
                        // Example: with A active, setting B to true makes A false and leaves C,
                        // which was already false, unchanged.
                        foreach (var cu in StatusConfiguration.CostUnitSettings.Where(cu => cu != this))
                        {
                            cu.IsActive = false;
                        }
                    }

                    NotifyOfPropertyChange();
                }
            }
        }

        private bool _isCounted;

        public bool IsCounted
        {
            get { return _isCounted; }
            set
            {
                if (_isCounted != value)
                {
                    _isCounted = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        private bool _isEditable;

        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                if (_isEditable != value)
                {
                    _isEditable = value;
                    NotifyOfPropertyChange();
                }
            }
        }


        /// <summary>
        /// The owning status is fixed here, and its CostUnitSettings collection is what IsActive
        /// scans.
        /// </summary>
        public CostUnitSetting(StatusConfiguration statusConfig)
        {
            this.StatusConfiguration = statusConfig;
        }
    }
}
