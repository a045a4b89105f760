/*
 * Runs a wizard step that collects an ordered list of cost unit configurations, each pairing an
 * entity definition and a cost unit with a label. Initialization loads the choice lists: the app's
 * entity definitions derived from CostItemBase, and the cost unit names from a setting of the
 * alnevan_Cost app. Every row added through AddCostUnitConfiguration is watched for property
 * changes so the Next state refreshes as the user types. The selected row drives the remove and
 * move guards. Finish builds one configuration entity that holds a nested set of definition
 * entities, in list order.
 */
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.entity;
using alnevan.galnelio.setting;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddCostStatuses
{
    using EntitySet = alnevan.galnelio.entity.EntitySet;

    /// <summary>
    /// With a NonShared creation policy, each import gets a fresh instance, so rows from one wizard
    /// run do not carry over into the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddCostUnitConfigurationViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation
    {
        /// <summary>
        /// One editable row; its change notifications let the step re-evaluate
        /// CanNavigationMoveNext after each edit.
        /// </summary>
        public sealed class CostUnitConfiguration : PropertyChangedBase
        {
            private string _entityDef;
            private string _costUnit;
            private string _label;

            public string EntityDef
            {
                get { return _entityDef; }
                set
                {
                    if (_entityDef != value)
                    {
                        _entityDef = value;
                        NotifyOfPropertyChange(() => EntityDef);
                    }
                }
            }

            public string CostUnit
            {
                get { return _costUnit; }
                set
                {
                    if (_costUnit != value)
                    {
                        _costUnit = value;
                        NotifyOfPropertyChange(() => CostUnit);
                    }
                }
            }

            public string Label
            {
                get { return _label; }
                set
                {
                    if (_label != value)
                    {
                        _label = value;
                        NotifyOfPropertyChange(() => Label);
                    }
                }
            }
        }

        #region Properties

        /// <summary>
        /// Assigned in OnInitializeViewModel as a deferred LINQ query, so each enumeration runs the
        /// filtering again.
        /// </summary>
        public IEnumerable<string> EntityDefs { get; private set; }

        public IEnumerable<string> CostUnits { get; private set; }

        /// <summary>
        /// Stays null until Finish runs, and Finish replaces it on each run.
        /// </summary>
        public EntitySet AddedEntitySet { get; private set; }

        public override string Name
        {
            get { return "Add Cost Unit Configuration"; }
            // The setter ignores its value, so the step's name is fixed.
            set { }
        }

        private CostUnitConfiguration _selectedCostUnitConfiguration;
        public CostUnitConfiguration SelectedCostUnitConfiguration
        {
            get { return _selectedCostUnitConfiguration; }
            set
            {
                if (_selectedCostUnitConfiguration != value)
                {
                    _selectedCostUnitConfiguration = value;
                    // Changing the selection changes whether remove and move are possible, so
                    // those guard properties are re-announced along with it.
                    DirtyNotifyOfPropertyChange(() => SelectedCostUnitConfiguration);
                    NotifyOfPropertyChange(() => CanRemoveCostUnitConfiguration);
                    NotifyOfPropertyChange(() => CanMoveUp);
                    NotifyOfPropertyChange(() => CanMoveDown);
                }
            }
        }

        public bool CanMoveUp
        {
            get
            {
                // Example with three rows: the row at index 0 cannot move up, and the row at index
                // 2 cannot move down (2 is not less than 3 - 1).
                return SelectedCostUnitConfiguration != null &&
                    CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration) > 0;
            }
        }

        public bool CanMoveDown
        {
            get
            {
                return SelectedCostUnitConfiguration != null &&
                        CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration) < CostUnitConfigurations.Count - 1;
            }
        }

        public bool CanRemoveCostUnitConfiguration
        {
            get
            {
                return SelectedCostUnitConfiguration != null;
            }
        }

        public bool CanNavigationMoveNext
        {
            get
            {
                // Next needs at least one row, and every row must have a Label and an EntityDef.
                // CostUnit is not checked here.
                if (CostUnitConfigurations.Count == 0)
                    return false;
                if (CostUnitConfigurations.Any(cuc => string.IsNullOrEmpty(cuc.Label)))
                    return false;
                if (CostUnitConfigurations.Any(cuc => string.IsNullOrEmpty(cuc.EntityDef)))
                    return false;
                return true;
            }
        }

        public OwnerObservableCollection<CostUnitConfiguration> CostUnitConfigurations { get; private set; } = new OwnerObservableCollection<CostUnitConfiguration>();

        #endregion

        public AddCostUnitConfigurationViewModel()
        {
        }

        protected override void OnInitializeViewModel()
        {
            // Requires an AppViewModel ancestor; its resource scopes the entity definition lookup.
            var app = GetAncestorViewModel<AppViewModel>().Resource;

            // Keeps only definitions that derive from CostItemBase and reduces them to distinct
            // names, so a name found twice appears once.
            EntityDefs = Shell.ApplicationService.GetResourcesForApp(app, a => a.EntityDefs)
                .Where(ed => Shell.ApplicationService.IsEntityDefParentedBy(app, ed.App, ed.Resource, "CostItemBase"))
                .Select(ed => ed.Resource.Name)
                .Distinct();

            // First throws if the capability is missing, and Single throws unless exactly one
            // TextValuesSetting is named CostUnits.
            var costApp = Shell.ApplicationService.GetAppByName("alnevan_Cost");
            var costItemEntityDefCapability = costApp.Capabilities.First(c => c.Name == "CostItemEntityDef");
            CostUnits = costItemEntityDefCapability.Settings
                .OfType<TextValuesSetting>()
                .Single(s => s.Name == "CostUnits")
                .Values;

            base.OnInitializeViewModel();
        }

        public void AddCostUnitConfiguration()
        {
            CostUnitConfiguration newCostUnitConfiguration = new CostUnitConfiguration();
            // A new row starts empty, so Next stays disabled until its Label and EntityDef are
            // filled in.
            CostUnitConfigurations.Add(newCostUnitConfiguration);

            // The subscription made here is the one RemoveCostUnitConfiguration detaches.
            newCostUnitConfiguration.PropertyChanged += OnCostUnitConfigurationPropertyChanged;
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        private void OnCostUnitConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        public void RemoveCostUnitConfiguration()
        {
            // Relies on a selected row, which CanRemoveCostUnitConfiguration guards. The handler
            // is detached first so the removed row no longer refreshes this step.
            SelectedCostUnitConfiguration.PropertyChanged -= OnCostUnitConfigurationPropertyChanged;
            CostUnitConfigurations.Remove(SelectedCostUnitConfiguration);
            // Clearing the selection goes through the setter, which re-announces the remove and
            // move guards.
            SelectedCostUnitConfiguration = null;
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        public void MoveUp()
        {
            int oldIndex = CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration);
            int newIndex = oldIndex - 1;
            // Example: moving the row at index 2 gives Move(2, 1). The selection stays on the same
            // row, so only the guards need refreshing.
            CostUnitConfigurations.Move(oldIndex, newIndex);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        public void MoveDown()
        {
            int oldIndex = CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration);
            int newIndex = oldIndex + 1;
            // Example: moving the row at index 0 gives Move(0, 1); CanMoveDown keeps newIndex
            // inside the list.
            CostUnitConfigurations.Move(oldIndex, newIndex);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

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
            // The app's RootName is used for the ClientId and the entity names. For an app named
            // Shop, the configuration entity's ClientId is "Shop_Config_CostUnits".
            string appName = GetAncestorViewModel<AppViewModel>().RootName;
            // All entities are created inside a single AppChanging scope, which is disposed when
            // the block ends.
            using (new AppChanging())
            {
                AddedEntitySet = new EntitySet();

                // create cost unit configuration entity
                Entity costUnitConfigurationEntity = new Entity()
                {
                    EntityDef = "alnevan_Cost.CostUnitConfiguration",
                    EntityType = EntityType.Default,
                    ClientId = appName + "_Config_CostUnits",
                };

                // set app name
                costUnitConfigurationEntity.AddAttribute("AppName", EntityAttributeDataType.String, appName);

                // create cost unit definitions entity set and add to cost unit configuration entity
                EntitySet costUnitDefinitions = new EntitySet();
                // The definitions set is attached to the configuration entity while still empty;
                // the loop below then adds the row entities to that same set.
                costUnitConfigurationEntity.AddAttribute("CostUnitDefinitions", EntityAttributeDataType.Entity, costUnitDefinitions);

                // add cost unit definition entities to cost unit definitions entity set
                foreach (CostUnitConfiguration configuration in CostUnitConfigurations)
                {
                    // Example: EntityDef "Invoice" with CostUnit "Hour" gives the ClientId
                    // "Invoice_CostUnit_Hour". Two rows with the same pair get the same ClientId,
                    // and nothing here prevents that.
                    Entity costUnitDefinitionEntity = new Entity()
                    {
                        EntityDef = "alnevan_Cost.CostUnitDefinition",
                        EntityType = EntityType.Default,
                        ClientId = configuration.EntityDef + "_CostUnit_" + configuration.CostUnit
                    };

                    // The entity definition is stored as a composite name joining the app name and
                    // the row's EntityDef.
                    costUnitDefinitionEntity.AddAttribute("EntityDefName", EntityAttributeDataType.String,
                        ObjectNameHelper.CreateCompositeObjectName(appName, configuration.EntityDef));
                    costUnitDefinitionEntity.AddAttribute("CostUnitName", EntityAttributeDataType.String, configuration.CostUnit);
                    costUnitDefinitionEntity.AddAttribute("Label", EntityAttributeDataType.String, configuration.Label);

                    // Entities are added in list order, so the order set by MoveUp and MoveDown is
                    // the order written out.
                    costUnitDefinitions.AddEntity(costUnitDefinitionEntity);
                }

                // Only the configuration entity goes into AddedEntitySet at the top level; the
                // definitions are reached through its CostUnitDefinitions attribute.
                AddedEntitySet.AddEntity(costUnitConfigurationEntity);
            }
        }
    }
}
