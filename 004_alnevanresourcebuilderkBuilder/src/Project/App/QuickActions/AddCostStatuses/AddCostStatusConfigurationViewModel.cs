/*
 * Drives a navigation step where the user defines, for each cost item entity definition, a ranked
 * list of named statuses and per-status cost unit flags, then writes them into the entity set
 * built by the cost unit step. OnActivate reads the cost unit configurations from the sibling
 * AddCostUnitConfigurationViewModel under the NavigationPromptViewModel ancestor and creates one
 * CostItemStatusConfiguration per distinct EntityDef. AddStatus and RemoveStatus edit the selected
 * definition's statuses and keep CanNavigationMoveNext refreshed through status change events.
 * Finish turns the nested status objects into an entity tree attached to the first
 * CostUnitConfiguration entity and registers the whole set with the app.
 */
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.culture;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddCostStatuses;

/// <summary>
/// NonShared creation gives each import its own instance, so no status state is shared between
/// separate runs of the prompt.
/// </summary>
[Export]
[PartCreationPolicy(CreationPolicy.NonShared)]
public class AddCostStatusConfigurationViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation
{
    /// <summary>
    /// Holds one entry per distinct entity definition, sorted by name; OnActivate assigns a fresh
    /// array each time it runs.
    /// </summary>
    private IEnumerable<CostItemStatusConfiguration> _costItemStatusConfigurations;
    private CostItemStatusConfiguration _selectedCostItemStatusConfiguration;

    /// <summary>
    /// Fixed title; the setter discards any assigned value.
    /// </summary>
    public override string Name
    {
        get
        {
            return "Add Cost Status Configuration";
        }
        set
        {
        }
    }

    public IEnumerable<CostItemStatusConfiguration> CostItemStatusConfigurations
    {
        get
        {
            return _costItemStatusConfigurations;
        }
        set
        {
            if (_costItemStatusConfigurations != value)
            {
                _costItemStatusConfigurations = value;

                DirtyNotifyOfPropertyChange();
            }
        }
    }

    /// <summary>
    /// Both command guards depend on this selection, so changing it also re-raises CanAddStatus and
    /// CanRemoveStatus.
    /// </summary>
    public CostItemStatusConfiguration SelectedCostItemStatusConfiguration
    {
        get
        {
            return _selectedCostItemStatusConfiguration;
        }
        set
        {
            if (_selectedCostItemStatusConfiguration != value)
            {
                _selectedCostItemStatusConfiguration = value;

                DirtyNotifyOfPropertyChange();
                NotifyOfPropertyChange(() => CanAddStatus);
                NotifyOfPropertyChange(() => CanRemoveStatus);
            }
        }
    }

    public bool CanAddStatus
    {
        get
        {
            return SelectedCostItemStatusConfiguration != null;
        }
    }

    /// <summary>
    /// Needs a selected entity definition and a selected status within it; the null-conditional
    /// yields false rather than throwing when no definition is selected.
    /// </summary>
    public bool CanRemoveStatus
    {
        get
        {
            return SelectedCostItemStatusConfiguration?.SelectedStatusConfiguration != null;
        }
    }

    /// <summary>
    /// False while any entity definition has no statuses, has no status marked IsDefault, or has a
    /// status whose Name is null or empty. For example, definitions with {Open (default), Closed}
    /// and {Draft} without a default give false. The value is re-raised by AddStatus, RemoveStatus
    /// and every property change of an added status.
    /// </summary>
    public bool CanNavigationMoveNext
    {
        get
        {
            if (CostItemStatusConfigurations.Any(cs => cs.StatusConfigurations.Count == 0 || !cs.StatusConfigurations.Any(sc => sc.IsDefault) || cs.StatusConfigurations.Any(sc => string.IsNullOrEmpty(sc.Name))))
            {
                return false;
            }

            return true;
        }
    }

    public AddCostStatusConfigurationViewModel()
    {
    }

    /// <summary>
    /// Rebuilds the list on each activation, so statuses entered on an earlier activation are
    /// replaced. Cost units with EntityDefs B, A, B give the definitions A, B, and A is selected
    /// first; First requires at least one cost unit configuration.
    /// </summary>
    protected override void OnActivate()
    {
        var addCostUnitsViewModel = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddCostUnitConfigurationViewModel>().First();
        var entityDefs = addCostUnitsViewModel.CostUnitConfigurations.Select(cuc => cuc.EntityDef).Distinct().OrderBy(s => s).ToArray();

        // The initializer replaces the empty collection the CostItemStatusConfiguration
        // constructor already created.
        CostItemStatusConfigurations = entityDefs.Select(ed =>
            new CostItemStatusConfiguration(this)
            {
                EntityDef = ed,
                StatusConfigurations = new OwnerObservableCollection<StatusConfiguration>()
            }).ToArray();
        SelectedCostItemStatusConfiguration = CostItemStatusConfigurations.First();

        base.OnActivate();
    }

    /// <summary>
    /// Requires a selected entity definition, which CanAddStatus guards. The new rank is one above
    /// the current maximum: ranks 1, 2, 5 give 6, and a definition with no statuses starts at 1.
    /// Removed statuses leave gaps because ranks are never renumbered.
    /// </summary>
    public void AddStatus()
    {
        var addCostUnitsViewModel = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddCostUnitConfigurationViewModel>().First();
        var rank = 1;

        if (SelectedCostItemStatusConfiguration.StatusConfigurations.Count > 0)
        {
            rank = SelectedCostItemStatusConfiguration.StatusConfigurations.Max(sc => sc.Rank) + 1;
        }

        var status = new StatusConfiguration
        {
            Rank = rank,
        };

        // Creates one CostUnitSetting per cost unit configured for the same EntityDef, each
        // holding a back-reference to the new status that the IsActive setter relies on.
        status.CostUnitSettings.AddRange(
            addCostUnitsViewModel.CostUnitConfigurations.Where(cuc => cuc.EntityDef == SelectedCostItemStatusConfiguration.EntityDef)
                .Select(cuc => new CostUnitSetting(status) { CostUnitDefinition = cuc }));

        // Any property change on the status, such as editing Name or IsDefault, re-evaluates
        // whether navigation may move on; RemoveStatus detaches this handler.
        status.PropertyChanged += OnStatusPropertyChanged;
            
        SelectedCostItemStatusConfiguration.StatusConfigurations.Add(status);

        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    private void OnStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    /// <summary>
    /// Relies on CanRemoveStatus so that both selections are non-null. The handler is detached
    /// before removal so the removed status no longer refreshes the guard, and clearing the
    /// selection turns CanRemoveStatus false through the child's setter.
    /// </summary>
    public void RemoveStatus()
    {
        SelectedCostItemStatusConfiguration.SelectedStatusConfiguration.PropertyChanged -= OnStatusPropertyChanged;
        SelectedCostItemStatusConfiguration.StatusConfigurations.Remove(SelectedCostItemStatusConfiguration.SelectedStatusConfiguration);
        SelectedCostItemStatusConfiguration.SelectedStatusConfiguration = null;

        NotifyOfPropertyChange(() => CanNavigationMoveNext);
    }

    bool IFinishNavigation.FinishNavigation()
    {
        return false;
    }

    bool IFinishNavigation.BeforeFinish()
    {
        return true;
    }

    /// <summary>
    /// Builds, for every status of every entity definition, a CostItemStatusConfig entity
    /// containing one CostItemStatus, its CostUnitSetting entities and their linked
    /// CostUnitDefinition entities. All of them go into one set stored on the CostUnitConfiguration
    /// entity from the cost unit step.
    /// </summary>
    void IFinishNavigation.Finish()
    {
        var app = GetAncestorViewModel<AppViewModel>();
        var addCostUnitsViewModel = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddCostUnitConfigurationViewModel>().First();
        var appRootName = app.RootName;

        // Entity definitions in the app's resources that are parented by CostItemBase, used only
        // to look up a display label. Where is deferred, so this filter runs again at each lookup
        // inside the loop.
        var costItemBaseEntityDefs =
            Shell.ApplicationService.GetResourcesForApp(app.Resource, (alnevan.galnelio.app.App a) => a.EntityDefs)
                .Where(ed => Shell.ApplicationService.IsEntityDefParentedBy(app.Resource, ed.App, ed.Resource, "CostItemBase"));

        using (new ApplicationService.AppChanging())
        {
            // First requires the cost unit step to have added an entity with this EntityDef; no
            // fallback is taken when none exists.
            var costItemConfigEntity = addCostUnitsViewModel.AddedEntitySet.GetEntities().First(e => e.EntityDef == "alnevan_Cost.CostUnitConfiguration");
            var costItemStatusConfigEntitySet = new alnevan.galnelio.entity.EntitySet();
            // The set is attached while still empty, and the loop below fills this same object
            // through AddEntity.
            costItemConfigEntity.AddAttribute("CostItemStatusConfig", EntityAttributeDataType.Entity, costItemStatusConfigEntitySet);

            foreach (var costItemStatusConfig in CostItemStatusConfigurations)
            {
                foreach (var status in costItemStatusConfig.StatusConfigurations)
                {
                    // The ClientId combines the entity definition and the status name, for example
                    // definition "X" with status "Open" gives "X_Config_CostItemStatuses_Open".
                    var costItemStatusConfigEntity =
                        new Entity("alnevan_Cost.CostItemStatusConfig")
                        {
                            EntityType = EntityType.Default,
                            ClientId = costItemStatusConfig.EntityDef + "_Config_CostItemStatuses_" + status.Name,
                        };

                    // Matches a CostItemBase definition whose app root name and resource name,
                    // combined into a composite name, equal the stored EntityDef and whose label
                    // is not empty.
                    var costItemEd = costItemBaseEntityDefs.FirstOrDefault(ed => ObjectNameHelper.CreateCompositeObjectName(Shell.ApplicationService.GetAppRootName(ed.App), ed.Resource.Name) == costItemStatusConfig.EntityDef && !string.IsNullOrEmpty(ed.Resource.Label));
                    var entityDefLabel = costItemEd?.Resource.Label;

                    // A label that starts with a bracket is treated as a culture key. Trim strips
                    // every leading and trailing bracket, so "[CostLabel]" becomes the key
                    // "CostLabel".
                    if (entityDefLabel?.StartsWith("[") ?? false)
                    {
                        entityDefLabel = costItemEd.Resource.Label.Trim(new[] { '[', ']' });

                        // The key is looked up first among the default culture labels of the app's
                        // resources.
                        var entityDefLabelCulture = Shell.ApplicationService.GetResourcesForApp(app.Resource, a => a.Cultures?.Cultures.FirstOrDefault(c => c.Code == AppViewModel.DefaultCultureCode)?.Labels)
                            .FirstOrDefault(l => l.Resource.Key == entityDefLabel)?.Resource.Value;

                        // Imported culture labels are searched only when the app's own labels
                        // lacked the key and ImportCultures is not empty.
                        if (entityDefLabelCulture == null &&
                            !string.IsNullOrEmpty(app.ImportCultures))
                        {
                            entityDefLabelCulture = Shell.ApplicationService.GetImportedCultureLabels(app.ImportCultures, AppViewModel.DefaultCultureCode)
                                .FirstOrDefault(l => l.Key == entityDefLabel);
                        }

                        // When neither source has the key, the bracket-trimmed key itself remains
                        // the label.
                        if (entityDefLabelCulture != null)
                        {
                            entityDefLabel = entityDefLabelCulture.Value;
                        }
                    }

                    // Used when no matching definition with a label was found, or when the
                    // resolved label is empty: the plain object name is taken from the composite
                    // EntityDef.
                    if (string.IsNullOrEmpty(entityDefLabel))
                    {
                        entityDefLabel = ObjectNameHelper.GetObjectNameFromCompositeName(costItemStatusConfig.EntityDef);
                    }

                    // The stored name is the entity definition prefixed with the app's root name
                    // through a composite object name.
                    costItemStatusConfigEntity.AddAttribute("AppEntityDefName", EntityAttributeDataType.String, ObjectNameHelper.CreateCompositeObjectName(appRootName, costItemStatusConfig.EntityDef));
                    costItemStatusConfigEntity.AddAttribute("AppLabel", EntityAttributeDataType.String, entityDefLabel);

                    // Each config entity gets its own Status set holding exactly one
                    // CostItemStatus entity.
                    var costItemStatusEntitySet = new alnevan.galnelio.entity.EntitySet();

                    var costItemStatusEntity =
                        new Entity("alnevan_Cost.CostItemStatus")
                        {
                            EntityType = EntityType.Default,
                            ClientId = costItemStatusConfig.EntityDef + "_CostItemStatus_" + status.Name,
                        };

                    costItemStatusEntity.AddAttribute("Name", EntityAttributeDataType.String, status.Name);
                    // The Integer attribute is given the rank widened to long.
                    costItemStatusEntity.AddAttribute("Rank", EntityAttributeDataType.Integer, (long)status.Rank);
                    costItemStatusEntity.AddAttribute("IsDefault", EntityAttributeDataType.Boolean, status.IsDefault);

                    var costUnitSettingEntitySet = new alnevan.galnelio.entity.EntitySet();
                    foreach (var costUnit in status.CostUnitSettings)
                    {
                        // For example, definition "X", status "Open" and cost unit "Hours" give
                        // "X_CostItemStatus_Open_CostUnit_Hours".
                        var costUnitSetting =
                            new Entity("alnevan_Cost.CostUnitSetting")
                            {
                                EntityType = EntityType.Default,
                                ClientId = costItemStatusConfig.EntityDef + "_CostItemStatus_" + status.Name + "_CostUnit_" + costUnit.CostUnitDefinition.CostUnit
                            };

                        costUnitSetting.AddAttribute("IsActive", EntityAttributeDataType.Boolean, costUnit.IsActive);
                        costUnitSetting.AddAttribute("IsCounted", EntityAttributeDataType.Boolean, costUnit.IsCounted);
                        costUnitSetting.AddAttribute("IsEditable", EntityAttributeDataType.Boolean, costUnit.IsEditable);

                        var costUnitDefinitionEntitySet = new alnevan.galnelio.entity.EntitySet();

                        // This ClientId omits the status name, so the settings of every status of
                        // one entity definition carry the same definition ClientId for a given
                        // cost unit.
                        var costUnitDefinition =
                            new Entity("alnevan_Cost.CostUnitDefinition")
                            {
                                EntityType = EntityType.Default,
                                ClientId = costItemStatusConfig.EntityDef + "_CostUnit_" + costUnit.CostUnitDefinition.CostUnit
                            };

                        costUnitDefinitionEntitySet.AddEntity(costUnitDefinition);
                        // The definition attribute is marked as a Link reference to that
                        // CostUnitDefinition entity.
                        costUnitSetting.AddAttribute("Definition", EntityAttributeDataType.Entity, costUnitDefinitionEntitySet).ReferenceType = EntityReferenceType.Link;

                        costUnitSettingEntitySet.AddEntity(costUnitSetting);
                    }
                    costItemStatusEntity.AddAttribute("CostUnitSetting", EntityAttributeDataType.Entity, costUnitSettingEntitySet);

                    costItemStatusEntitySet.AddEntity(costItemStatusEntity);
                    costItemStatusConfigEntity.AddAttribute("Status", EntityAttributeDataType.Entity, costItemStatusEntitySet);

                    costItemStatusConfigEntitySet.AddEntity(costItemStatusConfigEntity);
                }
            }

            // The whole set added by the cost unit step, which now holds the status entities under
            // the CostUnitConfiguration entity, is wrapped and added to the app's entity sets.
            var entitySetViewModel = new EntitySetViewModel(addCostUnitsViewModel.AddedEntitySet);

            app.EntitySets.Add(entitySetViewModel);
        }
    }

    /// <summary>
    /// Holds the statuses for one entity definition. The parent reference lets a change of status
    /// selection refresh the parent's CanRemoveStatus.
    /// </summary>
    public sealed class CostItemStatusConfiguration : PropertyChangedBase
    {
        private readonly AddCostStatusConfigurationViewModel _parent;

        private string _entityDef;
        private OwnerObservableCollection<StatusConfiguration> _statusConfigurations;
        private StatusConfiguration _selectedStatusConfiguration;

        public string EntityDef
        {
            get
            {
                return _entityDef;
            }
            set
            {
                if (_entityDef != value)
                {
                    _entityDef = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public OwnerObservableCollection<StatusConfiguration> StatusConfigurations
        {
            get
            {
                return _statusConfigurations;
            }
            set
            {
                if (_statusConfigurations != value)
                {
                    _statusConfigurations = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public StatusConfiguration SelectedStatusConfiguration
        {
            get
            {
                return _selectedStatusConfiguration;
            }
            set
            {
                if (_selectedStatusConfiguration != value)
                {
                    _selectedStatusConfiguration = value;

                    NotifyOfPropertyChange();
                    // The parent's guard depends on this selection, so it is raised on the parent
                    // whenever the selection changes.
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
    /// One status of an entity definition. Its property notifications reach the parent view model
    /// through the handler attached in AddStatus.
    /// </summary>
    public sealed class StatusConfiguration : PropertyChangedBase
    {
        private string _name;
        private int _rank;
        private bool _isDefault;
        private OwnerObservableCollection<CostUnitSetting> _costUnitSettings;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                if (_rank != value)
                {
                    _rank = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                if (_isDefault != value)
                {
                    _isDefault = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public OwnerObservableCollection<CostUnitSetting> CostUnitSettings
        {
            get
            {
                return _costUnitSettings;
            }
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
    /// Flags for one cost unit within one status. The back-reference to the owning status is fixed
    /// at construction and lets IsActive reach its sibling settings.
    /// </summary>
    public sealed class CostUnitSetting : PropertyChangedBase
    {
        private AddCostUnitConfigurationViewModel.CostUnitConfiguration _costUnitDefinition;
        private bool _isActive;
        private bool _isCounted;
        private bool _isEditable;

        public StatusConfiguration StatusConfiguration { get; private set; }

        public AddCostUnitConfigurationViewModel.CostUnitConfiguration CostUnitDefinition
        {
            get
            {
                return _costUnitDefinition;
            }
            set
            {
                if (_costUnitDefinition != value)
                {
                    _costUnitDefinition = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                // Setting true clears IsActive on every other setting of the same status; each of
                // those receives false, which skips the loop and does not cascade. For example,
                // with A active, activating B turns A off before B's own notification is raised.
                // Requires a non-null StatusConfiguration.
                if (_isActive != value)
                {
                    _isActive = value;

                    if (value)
                    {
                        foreach(var cu in StatusConfiguration.CostUnitSettings.Where(cu => cu != this))
                        {
                            cu.IsActive = false;
                        }
                    }

                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsCounted
        {
            get
            {
                return _isCounted;
            }
            set
            {
                if (_isCounted != value)
                {
                    _isCounted = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                if (_isEditable != value)
                {
                    _isEditable = value;

                    NotifyOfPropertyChange();
                }
            }
        }

        public CostUnitSetting(StatusConfiguration statusConfig)
        {
            StatusConfiguration = statusConfig;
        }
    }
}
