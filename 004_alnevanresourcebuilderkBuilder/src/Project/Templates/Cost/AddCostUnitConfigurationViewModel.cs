/*
 * Lets the user build an ordered list of rows, each pairing a cost-flagged entity from the Add
 * Entities step with a cost unit name and a label. On initialization it fetches the available cost
 * unit names from the alnevan_Cost app behind a progress display. On each activation it reloads
 * the cost entities from the sibling step and drops rows whose entity is gone. Every row's
 * PropertyChanged re-evaluates CanNavigationMoveNext. Finish turns the rows into one configuration
 * entity with a nested definition per row, and adds a template attribute to the funding-item or
 * expense-item entity definition. Persist and Hydrate store each row's entity by name, and
 * AllHydrated maps those names back to entity view models once every step is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Xml.Linq;
using Caliburn.Micro;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.setting;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.Communication;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    /// <summary>
    /// MEF's NonShared policy gives each import its own instance, so rows are not shared between
    /// wizards.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddCostUnitConfigurationViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        private CostUnitConfiguration _selectedCostUnitConfiguration;

        /// <summary>
        /// Reassigned on every OnActivate with the AddEntityViewModel children of the Add Entities
        /// step whose IsCost is true. A row's EntityDef must be one of these or OnActivate removes
        /// the row.
        /// </summary>
        public IEnumerable<AddEntityViewModel> EntityDefs
        {
            get;
            private set;
        }

        /// <summary>
        /// Null until the asynchronous fetch in OnInitialize assigns the Values of the CostUnits
        /// setting, and it stays null if adding the alnevan_Cost reference returns null.
        /// </summary>
        public IEnumerable<string> CostUnits
        {
            get;
            private set;
        }

        /// <summary>
        /// The setter discards its value, so the step name cannot be changed.
        /// </summary>
        public override string Name
        {
            get { return "Add Cost Unit Configuration"; }
            set { }
        }

        /// <summary>
        /// All three guards read the selection, so each change re-raises them. Under the
        /// Caliburn.Micro convention they gate RemoveCostUnitConfiguration, MoveUp and MoveDown.
        /// </summary>
        public CostUnitConfiguration SelectedCostUnitConfiguration
        {
            get { return _selectedCostUnitConfiguration; }
            set
            {
                if (_selectedCostUnitConfiguration != value)
                {
                    _selectedCostUnitConfiguration = value;
                    DirtyNotifyOfPropertyChange("SelectedCostUnitConfiguration");
                    NotifyOfPropertyChange(() => CanRemoveCostUnitConfiguration);
                    NotifyOfPropertyChange(() => CanMoveUp);
                    NotifyOfPropertyChange(() => CanMoveDown);
                }
            }
        }

        /// <summary>
        /// True only for a selected row that is not first. With three rows, index 0 gives false and
        /// index 2 gives true.
        /// </summary>
        public bool CanMoveUp
        {
            get { return SelectedCostUnitConfiguration != null && CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration) > 0; }
        }

        /// <summary>
        /// True only for a selected row that is not last. With three rows, index 2 gives false
        /// because 2 &lt; 3 - 1 fails, and index 1 gives true.
        /// </summary>
        public bool CanMoveDown
        {
            get { return SelectedCostUnitConfiguration != null && CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration) < CostUnitConfigurations.Count - 1; }
        }

        public bool CanRemoveCostUnitConfiguration
        {
            get { return SelectedCostUnitConfiguration != null; }
        }


        /// <summary>
        /// Requires at least one row and a label, entity and cost unit on every row.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (CostUnitConfigurations.Count == 0)
                    return false;

                // string.IsNullOrEmpty treats null and empty alike, so a row restored by Hydrate
                // with a missing Label or CostUnit attribute also blocks moving on.
                if (CostUnitConfigurations.Any(cuc => string.IsNullOrEmpty(cuc.Label)))
                    return false;

                if (CostUnitConfigurations.Any(cuc => cuc.EntityDef == null))
                    return false;

                if (CostUnitConfigurations.Any(cuc => string.IsNullOrEmpty(cuc.CostUnit)))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Row order is the display order that MoveUp and MoveDown change, and Finish and Persist
        /// write rows in this order.
        /// </summary>
        public OwnerObservableCollection<CostUnitConfiguration> CostUnitConfigurations { get; private set; } = new OwnerObservableCollection<CostUnitConfiguration>();

        public AddCostUnitConfigurationViewModel()
        { }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Runs on every activation, so entity edits made on the Add Entities step after an earlier
        /// visit are picked up. It needs a NavigationPromptViewModel ancestor with at least one
        /// AddEntitiesViewModel child, because First throws on an empty sequence.
        /// </summary>
        protected override void OnActivate()
        {
            AddEntitiesViewModel addEntities = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First();
            EntityDefs = addEntities.GetChildren<AddEntityViewModel>().Where(e=>e.IsCost).ToArray();
            NotifyOfPropertyChange("EntityDefs");

            // Iterating a ToArray snapshot lets rows be removed inside the loop. A row whose
            // entity was deleted, or is no longer flagged as cost, is dropped.
            foreach (var costUnitConfig in CostUnitConfigurations.ToArray())
            {
                if (!EntityDefs.Contains(costUnitConfig.EntityDef))
                {
                    CostUnitConfigurations.Remove(costUnitConfig);
                }
                else
                {
                    // Re-raising EntityDef on kept rows lets observers re-read it against the new
                    // EntityDefs list. For subscribed rows it also refreshes CanNavigationMoveNext
                    // through OnCostUnitConfigurationPropertyChanged.
                    costUnitConfig.NotifyOfPropertyChange("EntityDef");
                }
            }

            base.OnActivate();
        }

        protected override void OnInitialize()
        {
            var shell = IoC.Get<ShellViewModel>();
            // The alnevan_Cost reference is added only long enough to read its CostUnits setting
            // and is then removed. If AddReference returns null, CostUnits stays unset.
            shell.ShowProgress("Application Repository", "Fetching Cost Units...", async () =>
                {
                    var framework = await Shell.ApplicationService.AddReference("alnevan_Cost");
                    if (framework == null)
                        return;

                    // First throws if there is no CostItemEntityDef capability, and Single throws
                    // unless exactly one TextValuesSetting named CostUnits exists. After such a
                    // throw, the lines below, including RemoveReference, do not run.
                    CostUnits = Shell.ApplicationService.GetAppByName("alnevan_Cost").Capabilities.First(c => c.Name == "CostItemEntityDef").Settings.OfType<TextValuesSetting>()
                                                  .Single(s => s.Name == "CostUnits").Values;
                    // CostUnits is assigned inside the callback, so the change has to be announced
                    // for readers that read it before the fetch ended.
                    NotifyOfPropertyChange("CostUnits");

                    // Undoes the AddReference made at the start of the callback.
                    Shell.ApplicationService.RemoveReference("alnevan_Cost");
                }, 2000, false);

            base.OnInitialize();
        }

        /// <summary>
        /// The new row starts with a null entity, cost unit and label, so CanNavigationMoveNext
        /// becomes false until the row is filled in. The row is not selected.
        /// </summary>
        public void AddCostUnitConfiguration()
        {
            var add = new CostUnitConfiguration();
            CostUnitConfigurations.Add(add);
            // Without this subscription, later edits to the row would not re-evaluate
            // CanNavigationMoveNext.
            add.PropertyChanged += OnCostUnitConfigurationPropertyChanged;
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        private void OnCostUnitConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// Needs a selected row, which CanRemoveCostUnitConfiguration ensures. The handler is
        /// detached first so the removed row no longer raises the guard. Clearing the selection
        /// through the setter then refreshes the remove and move guards.
        /// </summary>
        public void RemoveCostUnitConfiguration()
        {
            SelectedCostUnitConfiguration.PropertyChanged -= OnCostUnitConfigurationPropertyChanged;
            CostUnitConfigurations.Remove(SelectedCostUnitConfiguration);
            SelectedCostUnitConfiguration = null;
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// Requires CanMoveUp; a row at index 2 moves to index 1. The selected object stays the
        /// same, so its setter does not fire, and the move guards are raised explicitly.
        /// </summary>
        public void MoveUp()
        {
            int index = CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration);
            CostUnitConfigurations.Move(index, index - 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Requires CanMoveDown; a row at index 0 moves to index 1. The move guards are re-raised
        /// explicitly for the same reason as in MoveUp.
        /// </summary>
        public void MoveDown()
        {
            int index = CostUnitConfigurations.IndexOf(SelectedCostUnitConfiguration);
            CostUnitConfigurations.Move(index, index + 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Null until Finish runs, then holds the single cost unit configuration entity that Finish
        /// builds.
        /// </summary>
        public EntitySet AddedEntitySet
        {
            get;
            private set;
        }

        #region IFinishNavigation Members

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            return true;
        }

        /// <summary>
        /// Takes the application root name from the first ApplicationInfoViewModel sibling. It then
        /// builds the entities and adds the attributes inside an ApplicationService.AppChanging
        /// scope, which is disposed when the using block ends.
        /// </summary>
        void IFinishNavigation.Finish()
        {
            var appInfo = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
            var appName = appInfo.App.RootName;
            using (new ApplicationService.AppChanging())
            {
                AddedEntitySet = new EntitySet();
                // For an app root name Travel, the ClientId becomes Travel_Config_CostUnits.
                var entity = new Entity()
                {
                    EntityDef = "alnevan_Cost.CostUnitConfiguration",
                    EntityType = EntityType.Default,
                    ClientId = appName + "_Config_CostUnits",
                };
                entity.AddAttribute("AppName", EntityAttributeDataType.ShortText, appName);

                var costUnitDefienitonEntitySet = new EntitySet();
                // The loop below fills this set after it has been attached as the
                // CostUnitDefinitions attribute.
                entity.AddAttribute("CostUnitDefinitions", EntityAttributeDataType.Entity, costUnitDefienitonEntitySet);

                foreach (var cuc in CostUnitConfigurations)
                {
                    // An entity named Trip with cost unit Hours gives the ClientId
                    // Trip_CostUnit_Hours. Nothing prevents duplicates, so two rows with the same
                    // entity and cost unit produce the same ClientId.
                    var cuDef = new Entity()
                    {
                        EntityDef = "alnevan_Cost.CostUnitDefinition",
                        EntityType = EntityType.Default,
                        ClientId = cuc.EntityDef.EntityName + "_CostUnit_" + cuc.CostUnit,
                    };
                    // EntityDefName combines the app root name with the entity name through
                    // ObjectNameHelper, while the ClientId above uses the bare entity name.
                    cuDef.AddAttribute("EntityDefName", EntityAttributeDataType.ShortText, ObjectNameHelper.CreateCompositeObjectName(appName, cuc.EntityDef.EntityName));
                    cuDef.AddAttribute("CostUnitName", EntityAttributeDataType.ShortText, cuc.CostUnit);
                    cuDef.AddAttribute("Label", EntityAttributeDataType.ShortText, cuc.Label);

                    costUnitDefienitonEntitySet.AddEntity(cuDef);
                }

                AddedEntitySet.AddEntity(entity);
                // The rows for the attributes come from the first
                // AddCostUnitConfigurationViewModel child of the parent NavigationPromptViewModel,
                // not from this instance's collection.
                var costUnitConfigurations = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddCostUnitConfigurationViewModel>().First();

                // add attributes to entity defs
                EntityDefViewModel headerEntityDef = appInfo.App.EntityDefs.GetChildren<EntityDefViewModel>().FirstOrDefault(e => e.EntityType == EntityType.FundingItem);
                // Only the first entity definition of each type receives attributes.
                // FirstOrDefault yields null when the app has no definition of that type.
                EntityDefViewModel lineItemEntityDef = appInfo.App.EntityDefs.GetChildren<EntityDefViewModel>().FirstOrDefault(e => e.EntityType == EntityType.ExpenseItem);
                foreach (var cuc in costUnitConfigurations.CostUnitConfigurations)
                {
                    // Rows reach this point with EntityDef set, because CanNavigationMoveNext
                    // requires it. Rows of any other type get only the definition entity built
                    // above.
                    if (cuc.EntityDef.IsCost)
                    {
                        if (cuc.EntityDef.EntityType == EntityType.FundingItem ||
                            cuc.EntityDef.EntityType == EntityType.ExpenseItem)
                        {
                            // add an attribute
                            AttributeViewModel costAttribute = new AttributeViewModel(new EntityDefAttribute()
                            {
                                Name = cuc.CostUnit,
                                Label = "[Attribute" + cuc.CostUnit + "Label]",
                                Description = "[CostUnitDescription" + cuc.CostUnit + "Description]",
                                Template = "alnevan_Cost.CostUnit",
                                DataType = EntityAttributeDataType.Template,
                            });
                            // Each row gets its own attribute, so one entity with two cost units
                            // gains two attributes. For cost unit Hours, the attribute's Name is
                            // Hours and its Label is [AttributeHoursLabel].
                            if (cuc.EntityDef.EntityType == EntityType.FundingItem)
                            {
                                headerEntityDef.Attributes.Add(costAttribute);
                            }
                            else if (cuc.EntityDef.EntityType == EntityType.ExpenseItem)
                            {
                                lineItemEntityDef.Attributes.Add(costAttribute);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region IHandleXml Members

        /// <summary>
        /// Writes one element per row, in row order, under a new AddCostUnitConfiguration element.
        /// Every row needs its EntityDef set, because its Name is read directly. AllHydrated later
        /// matches that Name against the AddEntityViewModel Name.
        /// </summary>
        void IHandleXml.Persist(XElement element)
        {
            var root = new XElement("AddCostUnitConfiguration");
            foreach (var cuc in CostUnitConfigurations)
            {
                var xcuc = new XElement("CostUnitConfiguration");
                xcuc.AddAttribute("EntityDef", cuc.EntityDef.Name);
                xcuc.AddAttribute("CostUnit", cuc.CostUnit);
                xcuc.AddAttribute("Label", cuc.Label);
                root.Add(xcuc);
            }

            element.Add(root);
        }

        /// <summary>
        /// Entity references are kept as names here because the entity steps may not be hydrated
        /// yet. Missing attributes become empty strings. Rows added here are subscribed to
        /// PropertyChanged, like those added through AddCostUnitConfiguration.
        /// </summary>
        void IHandleXml.Hydrate(XElement element)
        {
            // Expects the AddCostUnitConfiguration element that Persist writes; Element returns
            // null when it is absent. Rows are appended to any existing rows, and EntityDef stays
            // null until AllHydrated runs.
            var root = element.Element("AddCostUnitConfiguration");
            foreach (var xcuc in root.Elements("CostUnitConfiguration"))
            {
                var costUnitCOfiguration = new CostUnitConfiguration();

                costUnitCOfiguration.EntityDefName = xcuc.GetString("EntityDef", string.Empty);
                costUnitCOfiguration.Label = xcuc.GetString("Label", string.Empty);
                costUnitCOfiguration.CostUnit = xcuc.GetString("CostUnit", string.Empty);

                CostUnitConfigurations.Add(costUnitCOfiguration);
                costUnitCOfiguration.PropertyChanged += OnCostUnitConfigurationPropertyChanged;
            }
        }

        /// <summary>
        /// Resolves the names stored by Hydrate against the current cost-flagged entities. Rows
        /// with an empty name are skipped, and a name with no match sets EntityDef to null through
        /// FirstOrDefault. EntityDefs itself is not set here; OnActivate does that.
        /// </summary>
        void IHandleXml.AllHydrated()
        {
            // The Where is deferred, so the child chain is enumerated again for each row's
            // FirstOrDefault.
            var entityDefs = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First().GetChildren<AddEntityViewModel>().Where(e => e.IsCost);
            foreach (var costUnitConfig in CostUnitConfigurations)
            {
                if (!string.IsNullOrEmpty(costUnitConfig.EntityDefName))
                    costUnitConfig.EntityDef = entityDefs.FirstOrDefault(e => e.Name == costUnitConfig.EntityDefName);
            }
        }

        #endregion

        /// <summary>
        /// One row. Its setters raise PropertyChanged only when the value actually changes, and
        /// those events drive the parent's CanNavigationMoveNext.
        /// </summary>
        public sealed class CostUnitConfiguration : PropertyChangedBase
        {
            private AddEntityViewModel _entityDef;
            private string _costUnit;
            private string _label;

            /// <summary>
            /// Raises no notification and is not kept in step with EntityDef. Only Hydrate writes
            /// it, and only AllHydrated reads it.
            /// </summary>
            public string EntityDefName { get; set; }

            public AddEntityViewModel EntityDef
            {
                get { return _entityDef; }
                set
                {
                    if (_entityDef != value)
                    {
                        _entityDef = value;
                        NotifyOfPropertyChange("EntityDef");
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
                        NotifyOfPropertyChange("CostUnit");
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
                        NotifyOfPropertyChange("Label");
                    }
                }
            }
        }
    }
}
