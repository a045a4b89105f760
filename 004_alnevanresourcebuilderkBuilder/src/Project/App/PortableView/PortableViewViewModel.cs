/*
 * Presents one PortableView resource as an editor tree node, with properties that pass through to
 * the resource and raise dirty notifications only on real changes. The constructor builds two
 * child collection nodes, Data Sources and then Logo Options. Each collection is bound to the
 * matching list on the resource and has a factory that wraps each item in its own view model. Each
 * collection's menu prompts the user for a name and, when a name is given, appends a new child
 * node. Renaming this view requires a fully qualified composite name that the application service
 * also accepts. Cloning wraps a new PortableView built from the current resource.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.portableview;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.LogoOption;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace alnevan.resourcebuilder.kBuilder.Project.App.PortableView
{
    public class PortableViewViewModel : ResourceViewModel<galnelio.portableview.PortableView>, ICloneableViewModel
    {
        public override string Name
        {
            get
            {
                return Resource.Name;
            }
            set
            {
                if (Resource.Name != value)
                {
                    // The two checks run in order: first the composite-name format, then the
                    // application service rule. Either failure throws before the resource or
                    // DisplayName is touched.
                    if (!ObjectNameHelper.IsCompositeName(value))
                        throw new Exception("The name must be fully qualified.");
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");
                    Resource.Name = value;
                    // DisplayName follows the accepted name so the tree caption stays in step with
                    // the resource.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(() => Name);
                }
            }
        }

        public override System.Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("PortableView.png"); }
        }

        public override bool CanOpen
        {
            // This node cannot be opened as a document; its settings are reached through the
            // inspector and the tree menu.
            get { return false; }
        }

        /// <summary>
        /// Hidden from the default property listing because the inspector builder below adds a
        /// dedicated label editor for this property.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(() => Label);
                }
            }
        }

        [DisplayName("Default Template")]
        public string DefaultTemplate
        {
            get { return Resource.DefaultTemplate; }
            set
            {
                if (Resource.DefaultTemplate != value)
                {
                    Resource.DefaultTemplate = value;
                    DirtyNotifyOfPropertyChange(() => DefaultTemplate);
                }
            }
        }

        [DisplayName("Default Logo Option")]
        public string DefaultLogoOption
        {
            get { return Resource.DefaultLogoOption; }
            set
            {
                if (Resource.DefaultLogoOption != value)
                {
                    Resource.DefaultLogoOption = value;
                    DirtyNotifyOfPropertyChange(() => DefaultLogoOption);
                }
            }
        }

        public bool Disabled
        {
            get { return Resource.Disabled; }
            set
            {
                if (Resource.Disabled != value)
                {
                    Resource.Disabled = value;
                    DirtyNotifyOfPropertyChange(() => Disabled);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Both collection properties are assigned once in the constructor. They are also added to
        /// Children, so the tree shows them as sub-nodes of this view.
        /// </summary>
        public CollectionViewModel<LogoOptionViewModel> LogoOptions { get; private set; }
        public CollectionViewModel<DataSourceViewModel> DataSources { get; private set; }

        #endregion

        public PortableViewViewModel(galnelio.portableview.PortableView portableView): base(portableView)
        {
            // Wraps Resource.DataSources and uses the lambda to wrap each data source resource in
            // a DataSourceViewModel. The collection node uses the DataSource icon and shows "Data
            // Sources" as its caption.
            DataSources = new ResourceCollectionViewModel<DataSourceViewModel, galnelio.data.DataSource>("DataSource.png", Resource.DataSources, res => new DataSourceViewModel(res))
            {
                DisplayName = "Data Sources",
            };
            // This entry has no CanExecuteAction, unlike the Remove entry. Running it calls
            // AddDataSource.
            DataSources.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Data Source...",
                ExecuteAction = AddDataSource,
            });
            // The order of these Children.Add calls sets the tree order: Data Sources first, then
            // Logo Options.
            Children.Add(DataSources);

            // Built the same way as the data source collection, over Resource.LogoOptions with a
            // LogoOptionViewModel for each item.
            LogoOptions = new ResourceCollectionViewModel<LogoOptionViewModel, galnelio.portableview.LogoOption>("LogoOption.png", Resource.LogoOptions, res => new LogoOptionViewModel(res))
            {
                DisplayName = "Logo Options",
            };
            LogoOptions.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Logo Option...",
                ExecuteAction = AddLogoOption,
            });
            Children.Add(LogoOptions);
        }

        protected override void OnInitializeViewModel()
        {
            // Removal is delegated to the parent node: CanRemoveChild decides whether the entry is
            // enabled, and running it removes this node from the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Same label editor setup as on logo options: a newly added label is written back
            // through the Label setter.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, e => e.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter())));
        }

        private void AddDataSource()
        {
            // The dialog validates input with IsValidName. A null or empty result adds nothing.
            string name = Shell.ShowInput("New Data Source", "Enter a name for the data source:", "The name of the data source is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
                DataSources.Children.Add(new DataSourceViewModel(new galnelio.data.DataSource { Name = name }));
        }

        private void AddLogoOption()
        {
            // A logo option name is checked only with IsValidName; unlike this view's own Name, no
            // composite form is required.
            string name = Shell.ShowInput("New Logo Option", "Enter a name for the logo option:", "The name of the logo option is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
                LogoOptions.Children.Add(new LogoOptionViewModel(new alnevan.galnelio.portableview.LogoOption { Name = name }));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. The copy wraps a PortableView built from the
            // current resource, with false passed to that constructor.
            return new PortableViewViewModel(new galnelio.portableview.PortableView(Resource, false));
        }
    }
}
