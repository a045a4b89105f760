/*
 * Wraps a data source resource as an editable tree node. Each property setter writes through to
 * the wrapped resource and raises a dirty change notification. The constructor builds child nodes
 * for parameters, select attributes, the single From entry, Where conditionals, sort entries and
 * two script settings, each over the resource's own data. Menu actions prompt for names through
 * the shell, check them with the application service and add new child view models. Adding an
 * attribute to an aliased entity source can prefix the alias and, under a report, publishes a
 * message describing the new attribute on the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Caliburn.Micro;
using DevExpress.Data.Filtering;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.condition;
using alnevan.galnelio.data;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Sort;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.From;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using MahApps.Metro.IconPacks;
using RemoteWpf;
using DataSourceAccessType = alnevan.galnelio.data.DataSourceAccessType;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataSource
{
    public class DataSourceViewModel : InheritedViewModel<alnevan.galnelio.data.DataSource>, ICloneableViewModel
    {
        #region ViewModel Properties

        /// <summary>
        /// The name is checked before anything changes, so a rejected rename throws and leaves both
        /// the resource and the label as they were. An accepted one updates the resource and
        /// DisplayName together, so the tree label follows the resource name.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(() => Name);
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                // A data source that is not local, meaning inherited, gets its own icon, so the
                // two kinds can be told apart in the tree.
                if (!IsLocal)
                    return ImageSourceHelper.GetResource("InheritedDataSource.png");
                return ImageSourceHelper.GetResource("DataSource.png");
            }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        public string Ref
        {
            get { return Resource.Ref; }
            set
            {
                // Like the other setters, this compares the value first, so assigning the current
                // value neither marks the node dirty nor raises a notification.
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    DirtyNotifyOfPropertyChange(() => Ref);
                }
            }
        }

        [DisplayName("Select Mode")]
        public DataSourceSelectMode SelectMode
        {
            get { return Resource.SelectMode; }
            set
            {
                if (Resource.SelectMode != value)
                {
                    Resource.SelectMode = value;
                    DirtyNotifyOfPropertyChange(() => SelectMode);
                }
            }
        }

        [DisplayName("Child Partition Mode")]
        public DataSourceChildPartitionMode ChildPartitionMode
        {
            get { return Resource.ChildPartitionMode; }
            set
            {
                if (Resource.ChildPartitionMode != value)
                {
                    Resource.ChildPartitionMode = value;
                    DirtyNotifyOfPropertyChange(() => ChildPartitionMode);
                }
            }
        }

        [DisplayName("Save Mode")]
        public DataSourceSaveMode SaveMode
        {
            get { return Resource.SaveMode; }
            set
            {
                if (Resource.SaveMode != value)
                {
                    Resource.SaveMode = value;
                    DirtyNotifyOfPropertyChange(() => SaveMode);
                }
            }
        }

        /// <summary>
        /// Access is hidden from the default property listing. CreateInspectableObjectBuilder adds
        /// it back explicitly, with a flags editor in the general group, so several access values
        /// can be combined.
        /// </summary>
        [Browsable(false)]
        public DataSourceAccessType Access
        {
            get { return Resource.Access; }
            set
            {
                if (Resource.Access != value)
                {
                    Resource.Access = value;
                    DirtyNotifyOfPropertyChange(() => Access);
                }
            }
        }

        [DisplayName("Partition Scope")]
        public PartitionScope PartitionScope
        {
            get { return Resource.PartitionScope; }
            set
            {
                if (Resource.PartitionScope != value)
                {
                    Resource.PartitionScope = value;
                    DirtyNotifyOfPropertyChange(() => PartitionScope);
                }
            }
        }

        /// <summary>
        /// These child nodes are assigned once in the constructor and added to Children there.
        /// </summary>
        public CollectionViewModel<ParameterViewModel> Parameters { get; private set; }

        public CollectionViewModel<AttributeViewModel> Attributes { get; private set; }

        public CollectionViewModel<SortViewModel> Sort { get; private set; }

        public FromViewModel From { get; private set; }

        public CollectionViewModel<ConditionalViewModel> Where { get; private set; }

        public ScriptSettingsViewModel PlatformScript { get; private set; }

        public ScriptSettingsViewModel HostScript { get; private set; }

        #endregion // ViewModel Properties

        #region Constructors

        public DataSourceViewModel(alnevan.galnelio.data.DataSource dataSource)
            : base(dataSource)
        {
            DescendentsNotifyWhenModified = true;

            // Each collection node is built over the matching list on the resource, with a factory
            // that wraps every element in its item view model.
            Parameters = new ResourceCollectionViewModel<ParameterViewModel, Parameter>("Parameter.png", Resource.Parameters, p => new ParameterViewModel(p)) { DisplayName = "Parameters" };
            Parameters.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Parameter...", ExecuteAction = AddParameter });
            Children.Add(Parameters);

            Attributes = new ResourceCollectionViewModel<AttributeViewModel, alnevan.galnelio.data.Select>("Attribute.png", Resource.Select, a => new AttributeViewModel(a)) { DisplayName = "Select" };
            // The attribute menu item also carries a CanExecute check. CanAddAttribute always
            // returns true, so the item is always enabled.
            Attributes.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Attribute...", CanExecuteAction = CanAddAttribute, ExecuteAction = AddAttribute });
            Children.Add(Attributes);

            // From
            if (!dataSource.From.Any())
                dataSource.From.Add(new alnevan.galnelio.data.From { Type = FromSourceType.None });
            // Only the first From entry is wrapped. The step above adds a From of type None when
            // the list is empty, so First() always has an element to return.
            From = new FromViewModel(dataSource.From.First());
            // The From node is hidden from the tree. Its properties appear instead in a
            // collapsible group of this node's inspector.
            From.TreeIsVisible = false;
            Children.Add(From);

            // Conditional (Where)
            Where = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.Where, c => new ConditionalViewModel(c)) { DisplayName = "Where", IsSortedCollection = false };
            Where.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Conditional...", ExecuteAction = AddWhere });
            Children.Add(Where);

            // Sort
            Sort = new ResourceCollectionViewModel<SortViewModel, alnevan.galnelio.data.Sort>("Sort.png", Resource.Sort, s => new SortViewModel(s)) { DisplayName = "Sort" };
            Sort.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Sort...", ExecuteAction = AddSort });
            Children.Add(Sort);

            // Platform Script
            PlatformScript = new ScriptSettingsViewModel(dataSource.PlatformScript) { DisplayName = "Platform Script", CanRemove = false };
            // Both script nodes are created with CanRemove set to false.
            Children.Add(PlatformScript);

            // Host Script
            HostScript = new ScriptSettingsViewModel(dataSource.HostScript) { DisplayName = "Host Script", CanRemove = false };
            Children.Add(HostScript);
        }

        #endregion // Constructors

        #region ViewModel Overrides

        /// <summary>
        /// Once the node is initialized, a parent implementing the dynamic legacy data source
        /// interface gets this resource set as its "DataSource" property after each change. Before
        /// initialization, or under any other parent, nothing beyond the base handling happens.
        /// </summary>
        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();

            if (!IsViewModelInitialized)
                return;

            // update dynamic view model with this data source resource
            if (ParentViewModel is IDynamicViewModel<LegacyDataSource>)
                ((IDynamicViewModel<LegacyDataSource>)ParentViewModel).SetPropertyValue("DataSource", Resource);
        }

        protected override void OnInitializeViewModel()
        {
            // Both the enable check and the removal itself are handed to the parent, which drops
            // this node from its Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void Extend()
        {
            // Before the base extension runs, the resource is added to the Resources list of the
            // nearest parent collection of data sources.
            GetParentViewModel<ResourceCollectionViewModel<DataSourceViewModel, alnevan.galnelio.data.DataSource>>().Resources.Add(Resource);

            base.Extend();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The general group gets the Access flags editor. A group named after From shows
            // From's properties, filtered by IsValidProperty, plus an EntityDef combo box. The
            // combo box is filled from App.EntityDefList and includes an empty choice. It is
            // visible only when From.Type is Entity or QueryEntity, and its visibility is tied to
            // From's Type property.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, a => a.Access, new EnumFlagsEditorViewModel<DataSourceAccessType>()))
                .WithCollapsibleGroup(From.DisplayName, g => g.WithObjectProperties(From, pd => From.IsValidProperty(pd))
                    .WithEditor(From, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList)
                        .IncludeEmpty().WithVisibilityConditional(() => From.Type == FromSourceType.Entity || From.Type == FromSourceType.QueryEntity, From, a => a.Type)));
        }

        #endregion // ViewModel Overrides

        #region Command Methods

        private void AddParameter()
        {
            // The input dialog validates names with IsValidName. A null or empty result adds
            // nothing.
            var name = Shell.ShowInput("New Parameter", "Enter a name for the parameter:", "The name of the parameter is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(name))
                Parameters.Children.Add(new ParameterViewModel(new Parameter { Name = name }));
        }

        private bool CanAddAttribute()
        {
            return true;
        }

        private void AddAttribute()
        {
            // The ancestor search is given int.MaxValue as its limit. When there is no report
            // ancestor, reportViewModel is null: the open check is skipped and no message is
            // published later.
            var reportViewModel = GetAncestorViewModel<ReportViewModel>(int.MaxValue);
            if (reportViewModel != null && !reportViewModel.IsOpen)
            {
                Shell.ShowMessage("Report", "The report is required to be open.");
                return;
            }

            // This is reached only when there is no report ancestor or the report is open. A
            // closed report stops the command with a message before any prompt.
            var name = Shell.ShowInput("New Attribute", "Enter a name for the attribute:", "The name of the attribute is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(name))
            {
                // If this is a simple entity data source, and there is an alias, the alias is required on the front of the name. When the
                // user doesn't specify one, auto-add it for simplicity.
                if (From.Type == FromSourceType.Entity)
                {
                    // The alias rule applies only when From has both an alias and an entity
                    // definition. Otherwise the name is added exactly as entered.
                    if (!String.IsNullOrEmpty(From.Alias) && !String.IsNullOrEmpty(From.EntityDef))
                    {
                        // Worked example with alias "c": "Total" becomes a composite name with "c"
                        // in front, "d.Total" is also prefixed because its first segment is not
                        // "c", and "c.Total" is left as is.
                        if (!name.IsMultiPartName() || name.GetFirstSegment() != From.Alias)
                            name = ObjectNameHelper.CreateCompositeObjectName(From.Alias, name);

                        if (reportViewModel != null)
                        {
                            // Name here is this data source's own name, sent as the message's
                            // DataSourceName. The message is addressed to the report by its
                            // ReportId and carries the report's currency format.
                            var nameService = Name;
                            var addEntityAttribute = new AddEntityAttributeEventMessage { Info = new EventMessageInfo { DestinationId = reportViewModel.ReportId }, DataSourceName = nameService, CurrencyFormat = (RemoteWpf.CurrencyFormatType)reportViewModel.CurrencyFormat };

                            // notify open report of new simple entity attribute
                            if (name.GetNamedParts().Length == 2)
                            {
                                // For a two-part name such as "c.Total", the part after the alias
                                // is sent as the attribute name. Its data type is then looked up
                                // among the entity definition's attributes.
                                addEntityAttribute.AttributeName = name.GetObjectNameFromCompositeName();
                                var entityDefAttribute = Shell.ApplicationService.GetAllAttributesForEntityDef(App.Resource, From.EntityDef).FirstOrDefault(a => a.Name == addEntityAttribute.AttributeName);
                                // When the attribute is not found, the command returns after the
                                // message. Nothing is published and the attribute is not added to
                                // Attributes either.
                                if (entityDefAttribute == null)
                                {
                                    Shell.ShowMessage("Report", "An attribute with that name could not be found.");
                                    return;
                                }
                                // The report converts the entity attribute's data type into the
                                // type it sends.
                                addEntityAttribute.DataType = reportViewModel.ConvertAttributeDataType(entityDefAttribute.DataType);
                            }
                            else
                            {
                                // Deeper paths drop the alias and remove the dots, so
                                // "c.Addr.City" is sent as "AddrCity", typed as NVarChar.
                                addEntityAttribute.AttributeName = name.BuildPath(1).Replace(".", String.Empty);
                                addEntityAttribute.DataType = reportViewModel.ConvertAttributeDataType(EntityAttributeDataType.NVarChar);
                            }

                            // pass up message to find open report
                            EventAggregator.PublishOnBackgroundThread(addEntityAttribute);
                        }
                    }
                }

                // The attribute is added in every path that gets here. That covers non-entity
                // sources, sources without both an alias and an entity definition, names that
                // needed no report notice, and names that were published.
                Attributes.Children.Add(new AttributeViewModel(new alnevan.galnelio.data.Select { Name = name }));
            }
        }

        private void AddWhere()
        {
            // Same prompt-and-validate pattern as parameters. An empty result adds nothing.
            var name = Shell.ShowInput("New Conditional", "Enter a name for the conditional:", "The name of the conditional is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(name))
                Where.Children.Add(new ConditionalViewModel(new Conditional { Name = name }));
        }

        private void AddSort()
        {
            // No prompt here. The new sort starts with the default values of a fresh Sort, and its
            // label comes from FieldName.
            Sort.Children.Add(new SortViewModel(new alnevan.galnelio.data.Sort()));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The clone wraps a new DataSource constructed from this one's resource. The
            // constructor then builds a fresh set of child nodes over that new resource.
            return new DataSourceViewModel(new alnevan.galnelio.data.DataSource(Resource));
        }

        #endregion // Command Methods
    }
}
