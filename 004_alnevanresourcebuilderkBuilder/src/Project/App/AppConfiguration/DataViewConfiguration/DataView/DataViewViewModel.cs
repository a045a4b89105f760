/*
 * Presents one data view as a tree node with a validated Name, a culture Label and the name of the
 * data view definition it is based on. The definition is chosen from the definitions of the
 * enclosing configuration. The constructor builds two child nodes: a Columns collection over the
 * resource's ColumnsReferences and a Data Source node. It also adds the Add Column and Remove menu
 * items. Column reference nodes under Columns read this node's DataViewDef to list which column
 * definitions they may point at.
 */
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView.DataViewColumn;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView
{
    public class DataViewViewModel : ResourceViewModel<alnevan.galnelio.dataview.DataView>, ICloneableViewModel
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
                    // Validation comes before any change, so a rejected name throws and leaves the
                    // resource, the label and the dirty state as they were.
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");
                    
                    // The tree label follows the name, and the change marks the model dirty.
                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("DataView.png"); }
        }
        public override bool CanOpen
        {
            get { return false; }
        }

        [Browsable(false)]
        public string Label
        {
            get
            {
                return (Resource.Label);
            }
            set
            {
                // Only a real change is stored and marked dirty; the label is edited through the
                // inspector's label editor, not shown as a plain property.
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }
        [Browsable(false)]
        [DisplayName("Data View Definition")]
        public string DataViewDef
        {
            get
            {
                return Resource.DataViewDef;
            }
            set
            {
                // Unlike Name, this does not touch DisplayName.
                // DataViewColumnRefViewModel.ColumnDefs reads this value to find the matching
                // definition.
                if (Resource.DataViewDef != value)
                {
                    Resource.DataViewDef = value;
                    DirtyNotifyOfPropertyChange("DataViewDef");
                }
            }
        }

        public IEnumerable<string> DataViewDefs
        {
            get
            {
                DataViewConfigurationViewModel configuration = GetAncestorViewModel<DataViewConfigurationViewModel>();
                // Plain definition names from the enclosing configuration; the inspector's combo
                // box shows them through a converter.
                return configuration.DataViewDefs.Select(d => d.Name);
            }
        }

        public CollectionViewModel<DataViewColumnRefViewModel> Columns { get; private set; }
        public DataSourceViewModel DataSource { get; private set; }

        public DataViewViewModel(alnevan.galnelio.dataview.DataView dataView) : base(dataView)
        {
            // Wraps the resource's ColumnsReferences list, making one DataViewColumnRefViewModel
            // per reference through the initialization factory.
            Columns = new ResourceCollectionViewModel<DataViewColumnRefViewModel, alnevan.galnelio.dataview.DataViewColumnRef>(
                iconSource: "DataViewColumnRef.png",
                resources: Resource.ColumnsReferences,
                initialization: (alnevan.galnelio.dataview.DataViewColumnRef c) =>
                {
                    return new DataViewColumnRefViewModel(c);
                })
            {
                DisplayName = "Columns",
                IsSortedCollection = false
            };
            // The Add Column item sits on the Columns node, not on the data view node.
            Columns.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Column...", ExecuteAction = AddColumn });
            Children.Add(Columns);

            // The data source node wraps the DataSource object of the resource passed in.
            DataSource = new DataSourceViewModel(dataView.DataSource)
            {
                DisplayName = "Data Source"
            };
            Children.Add(DataSource);

            // Remove is enabled only when the parent allows it and takes this node out of the
            // parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
                ExecuteAction = () =>
                {
                    ParentViewModel.Children.Remove(this);
                }
            });
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddColumn()
        {
            // Appends a reference with default values and does not prompt; the column definition
            // is then picked through the reference's combo box.
            Columns.Children.Add(new DataViewColumnRefViewModel(new galnelio.dataview.DataViewColumnRef()));
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The Label editor lists App.LabelList, shows values through CultureLabelConverter and
            // can create a new label that is assigned straight to Label. The DataViewDef combo box
            // takes its choices from DataViewDefs and shows them through ToShortNameConverter set
            // to App.RootName.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g
                    .WithEditor<DataViewViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(this, a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => { App.AddLabel(l => Label = l); }, new CultureLabelConverter()))
                    .WithEditor<DataViewViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(
                        this, a => a.DataViewDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => DataViewDefs, new ToShortNameConverter() { AppName = App.RootName }))
                    );
        }

        #region ICloneableViewModel
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy wraps a new DataView built from the current resource with the false flag,
            // and gets its own Columns and Data Source nodes from the constructor.
            return new DataViewViewModel(new alnevan.galnelio.dataview.DataView(Resource, false));
        }
        #endregion
    }
}
