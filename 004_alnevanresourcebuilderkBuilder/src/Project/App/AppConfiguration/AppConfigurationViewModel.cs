/*
 * Builds the editor-tree node for one app configuration, wrapping an AppConfiguration resource and
 * exposing its scalar settings as properties that write straight through to the resource. The
 * constructor creates one child node per sub-configuration, in a fixed order, and adds each to
 * Children. The optional export/import configuration is the only child that can come and go. Its
 * setter keeps three things in step: the Children list, the backing field and
 * Resource.ExportImportConfiguration. OnChildrenChanged and the "Add Export Import Configuration"
 * menu item both go through that setter, and the menu item is enabled only while no such child
 * exists.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.AutoNumberConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.EntityConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.SharingConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.WorkflowConfiguration;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Reflection = System.Reflection;
using Expressions = System.Linq.Expressions;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration
{
    /// <summary>
    /// Wraps a single AppConfiguration resource. ICloneableViewModel lets the node be duplicated
    /// through Clone, which builds a new view model over a new resource.
    /// </summary>
    public class AppConfigurationViewModel : InheritedViewModel<alnevan.galnelio.configuration.AppConfiguration>, ICloneableViewModel
    {
        /// <summary>
        /// Holds the current export/import child, or null when the configuration has none. Only the
        /// ExportImportConfiguration setter writes it, so it never differs from
        /// Resource.ExportImportConfiguration.
        /// </summary>
        private ExportImportConfigurationViewModel _exportImportConfiguration;

        public override string Name
        {
            get { return Resource.Name; }
            // Nothing happens when the value is unchanged. A new value must pass IsValidName
            // first; a rejected name throws before the resource is touched, so Resource.Name keeps
            // its old value.
            set
            {
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    // DisplayName is set alongside Resource.Name so the node's caption follows a
                    // rename.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                bool isLocal = this.IsLocal;
                return ImageSourceHelper.GetResource("AppConfiguration.png");
            }
        }

        public override bool CanOpen => false;

        /// <summary>
        /// Label and Description are hidden from plain property browsing, but
        /// CreateInspectableObjectBuilder adds label editors for both under the general group.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get
            {
                return this.Resource.Label;
            }
            set
            {
                // Like every setter here, this writes and reports a change only when the value
                // differs. Assigning the current string again leaves the resource and the change
                // state alone.
                if (this.Resource.Label != value)
                {
                    this.Resource.Label = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.Label));
                }
            }
        }

        [Browsable(false)]
        public string Description
        {
            get
            {
                return this.Resource.Description;
            }
            set
            {
                if (this.Resource.Description != value)
                {
                    this.Resource.Description = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.Description));
                }
            }
        }

        [DisplayName("Default Data View")]
        public string DefaultDataView
        {
            get
            {
                return this.Resource.DefaultDataView;
            }
            set
            {
                if (this.Resource.DefaultDataView != value)
                {
                    this.Resource.DefaultDataView = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.DefaultDataView));
                }
            }
        }

        [DisplayName("Default View")]
        public string DefaultView
        {
            get
            {
                return this.Resource.DefaultView;
            }
            set
            {
                if (this.Resource.DefaultView != value)
                {
                    this.Resource.DefaultView = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.DefaultView));
                }
            }
        }

        [DisplayName("List Name")]
        public string ListName
        {
            get
            {
                return this.Resource.ListName;
            }
            set
            {
                if (this.Resource.ListName != value)
                {
                    this.Resource.ListName = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.ListName));
                }
            }
        }

        /// <summary>
        /// The four Hide flags are stored on the resource exactly as set. Nothing in this class
        /// reads them.
        /// </summary>
        [DisplayName("Hide Auto Number Configuration")]
        public bool HideAutoNumberConfiguration
        {
            get
            {
                return this.Resource.HideAutoNumberConfiguration;
            }
            set
            {
                if (this.Resource.HideAutoNumberConfiguration != value)
                {
                    this.Resource.HideAutoNumberConfiguration = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.HideAutoNumberConfiguration));
                }
            }
        }

        [DisplayName("Hide Field Configuration")]
        public bool HideFieldConfiguration
        {
            get
            {
                return this.Resource.HideFieldConfiguration;
            }
            set
            {
                if (this.Resource.HideFieldConfiguration != value)
                {
                    this.Resource.HideFieldConfiguration = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.HideFieldConfiguration));
                }
            }
        }

        [DisplayName("Hide Workflow Configuration")]
        public bool HideWorkflowConfiguration
        {
            get
            {
                return this.Resource.HideWorkflowConfiguration;
            }
            set
            {
                if (this.Resource.HideWorkflowConfiguration != value)
                {
                    this.Resource.HideWorkflowConfiguration = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.HideWorkflowConfiguration));
                }
            }
        }

        [DisplayName("Hide Hub Configuration")]
        public bool HideHubConfiguration
        {
            get
            {
                return this.Resource.HideHubConfiguration;
            }
            set
            {
                if (this.Resource.HideHubConfiguration != value)
                {
                    this.Resource.HideHubConfiguration = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.HideHubConfiguration));
                }
            }
        }

        /// <summary>
        /// The collection and child properties are assigned once in the constructor and also placed
        /// in Children, so each one is reachable both by name and through the tree.
        /// </summary>
        public CollectionViewModel<AutoNumberConfigurationViewModel> AutoNumberConfigurations { get; private set; }

        public DataTagConfigurationViewModel DataTagConfiguration { get; private set; }

        public DataViewConfigurationViewModel DataViewConfiguration { get; private set; }

        public CollectionViewModel<EntityConfigurationViewModel> EntityConfigurations { get; private set; }

        public SharingConfigurationViewModel SharingConfiguration { get; private set; }

        public WorkflowConfigurationViewModel WorkflowConfiguration { get; private set; }

        public ExportImportConfigurationViewModel ExportImportConfiguration
        {
            get { return this._exportImportConfiguration; }
            set
            {
                // Reference equality makes reassigning the same instance a no-op, so the child is
                // never added twice.
                if (!object.ReferenceEquals(this._exportImportConfiguration, value))
                {
                    if (this._exportImportConfiguration != null)
                    {
                        // The previous child, if any, is taken out of the tree before the new one
                        // goes in. Replacing one configuration with another therefore leaves
                        // exactly one of them in Children.
                        this.Children.Remove(this._exportImportConfiguration);
                    }

                    if (value != null)
                    {
                        this.Children.Add(value);
                        // Sort runs after each insertion because this child is added after
                        // children that already exist, as in the constructor where it follows the
                        // entity configurations.
                        Sort();

                        // A newly set child is selected in the tree only while the application is
                        // not opening. Assigning an existing configuration during load therefore
                        // does not move the selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    this._exportImportConfiguration = value;
                    // Setting null also clears the resource's reference, so a removed child does
                    // not stay in the saved configuration.
                    Resource.ExportImportConfiguration = value?.Resource;
                    DirtyNotifyOfPropertyChange(nameof(ExportImportConfiguration));

                    // First throws if no menu item has this name. The "Add" item must therefore
                    // exist before the setter first runs, which is why the constructor adds it
                    // before it assigns an existing configuration. The m?.Name guard skips the
                    // null entry in TreeMenuItems. Requerying refreshes the item's CanExecute,
                    // which depends on this property being null.
                    var addExportImportConfiguration = TreeMenuItems.First(m => m?.Name == nameof(ExportImportConfiguration));
                    addExportImportConfiguration.RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Child order in the tree follows the Add calls: auto numbers, data tags, data views,
        /// entities, then the optional export/import child placed by its setter, then sharing and
        /// workflow.
        /// </summary>
        public AppConfigurationViewModel(alnevan.galnelio.configuration.AppConfiguration appConfiguration)
            : base(appConfiguration)
        {
            // The "Add" item is enabled only while ExportImportConfiguration is null, so at most
            // one export/import child can be created from the menu.
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = nameof(this.ExportImportConfiguration),
                Label = "Add Export Import Configuration",
                CanExecuteAction = () => this.ExportImportConfiguration == null,
                ExecuteAction = this.AddExportImportConfiguration
            });

            // A null entry sits between the add item and Remove. Lookups over TreeMenuItems must
            // tolerate it, as the one in the ExportImportConfiguration setter does.
            this.TreeMenuItems.Add(null);
            // Remove asks the parent whether this node may be removed and then removes it from the
            // parent's Children.
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
            });

            // The collection is built over Resource.AutoNumberConfigs, with a factory that wraps
            // each AutoNumber in its own view model. Its menu adds empty entries through
            // AddAutoNumberConfiguration.
            this.AutoNumberConfigurations = new ResourceCollectionViewModel<AutoNumberConfigurationViewModel, alnevan.galnelio.autonumber.AutoNumber>(
                "AutoNumber.png",
                Resource.AutoNumberConfigs,
                a => new AutoNumberConfigurationViewModel(a))
            {
                DisplayName = "Auto Number Configurations",
            };
            this.AutoNumberConfigurations.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Auto Number Configuration...",
                ExecuteAction = AddAutoNumberConfiguration
            });
            this.Children.Add(AutoNumberConfigurations);

            this.DataTagConfiguration = new DataTagConfigurationViewModel(appConfiguration.DataTagConfiguration);
            this.Children.Add(this.DataTagConfiguration);

            this.DataViewConfiguration = new DataViewConfigurationViewModel(appConfiguration.DataViewConfiguration);
            this.Children.Add(this.DataViewConfiguration);

            this.EntityConfigurations = new ResourceCollectionViewModel<EntityConfigurationViewModel, alnevan.galnelio.configuration.EntityConfiguration>(
                "EntityConfiguration.png",
                Resource.EntityConfigs,
                a => new EntityConfigurationViewModel(a))
            {
                DisplayName = "Entity Configurations",
            };
            this.EntityConfigurations.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Entity Configuration...",
                ExecuteAction = AddEntityConfiguration
            });
            this.Children.Add(EntityConfigurations);

            // An existing configuration is wrapped and assigned through the setter rather than the
            // field, so it joins Children and is sorted the same way as one added from the menu.
            if (appConfiguration.ExportImportConfiguration != null)
            {
                var viewModel = new ExportImportConfigurationViewModel(appConfiguration.ExportImportConfiguration)
                {
                    DisplayName = "Export Import Configuration"
                };

                this.ExportImportConfiguration = viewModel;
            }

            this.SharingConfiguration = new SharingConfigurationViewModel(appConfiguration.SharingConfiguration);
            this.Children.Add(this.SharingConfiguration);

            this.WorkflowConfiguration = new WorkflowConfigurationViewModel(appConfiguration.WorkflowConfiguration);
            this.Children.Add(this.WorkflowConfiguration);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Adds a view model over a new, empty AutoNumber to the collection's Children.
        /// AddEntityConfiguration does the same with a new EntityConfiguration.
        /// </summary>
        private void AddAutoNumberConfiguration()
        {
            this.AutoNumberConfigurations.Children.Add(
                new AutoNumberConfigurationViewModel(new alnevan.galnelio.autonumber.AutoNumber()));
        }

        private void AddEntityConfiguration()
        {
            this.EntityConfigurations.Children.Add(
                new EntityConfigurationViewModel(new alnevan.galnelio.configuration.EntityConfiguration()));
        }

        protected override void Extend()
        {
            // Extend requires the parent to be the ResourceCollectionViewModel of app
            // configurations. It appends this resource to that parent's Resources list before the
            // base Extend runs.
            GetParentViewModel<ResourceCollectionViewModel<AppConfigurationViewModel, alnevan.galnelio.configuration.AppConfiguration>>().Resources.Add(this.Resource);

            base.Extend();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds Label and Description editors to the general group. Each editor offers
            // App.LabelList as its choices and has an add action that creates a new label through
            // App.AddLabel and writes it back through the matching property.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this,
                        a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList, () =>
                        {
                            // isTokenString is passed as true, and the callback assigns through
                            // Label so the equality check and change reporting apply.
                            this.App.AddLabel((l => this.Label = l), isTokenString: true);
                        }, new CultureLabelConverter()))
                    .WithEditor(this,
                        a => a.Description,
                        new LabelEditorViewModel<IEnumerable<string>>(this.App, this.App, () => this.App.LabelList, () =>
                        {
                            this.App.AddLabel((l => this.Description = l), isTokenString: true);
                        }, new CultureLabelConverter()))
                );
        }

        /// <summary>
        /// When the export/import child is removed from Children by any route, such as its own
        /// Remove menu item, the property is set to null. The setter then clears the resource's
        /// reference and re-enables the "Add" menu item.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var child in e.OldItems)
                {
                    // The comparison is by reference, because both sides are typed as object.
                    if (child == this.ExportImportConfiguration)
                    {
                        this.ExportImportConfiguration = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// Creates a new, empty ExportImportConfiguration and routes it through the setter. The
        /// setter adds it to the tree, selects it and disables this menu item.
        /// </summary>
        private void AddExportImportConfiguration()
        {
            var viewModel = new ExportImportConfigurationViewModel(new alnevan.galnelio.configuration.ExportImportConfiguration())
            {
                DisplayName = "Export Import Configuration"
            };

            this.ExportImportConfiguration = viewModel;
        }

        /// <summary>
        /// Ignores the parent argument and returns a new view model over
        /// AppConfiguration(this.Resource, false). The new node's constructor builds its own child
        /// tree from that resource.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new AppConfigurationViewModel(new alnevan.galnelio.configuration.AppConfiguration(this.Resource, false));
        }
    }
}
