/*
 * Presents one data view definition as a tree node with a validated Name and a culture Label. It
 * has two child nodes: a Column Definitions collection over the resource's ColumnsDef list, and a
 * Data Source node. The names of these column definitions are what DataViewColumnRefViewModel
 * offers when the definition is chosen for a data view. Adding a column definition asks the user
 * for a valid name and creates the definition with a control of type GridColumn already attached.
 */
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef.DataViewColumnDef;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef
{
    public class DataViewDefViewModel : ResourceViewModel<alnevan.galnelio.dataview.DataViewDef>, ICloneableViewModel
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
                    // A rejected name throws before anything changes. Data views refer to this
                    // definition by name through their DataViewDef combo box.
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("DataViewDef.png"); }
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
                // inspector's label editor.
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }

        public CollectionViewModel<DataViewColumnDefViewModel> ColumnDefs { get; private set; }
        public DataSourceViewModel DataSource { get; private set; }

        public DataViewDefViewModel(alnevan.galnelio.dataview.DataViewDef dataViewDef) : base(dataViewDef)
        {
            // Wraps the resource's ColumnsDef list, making one DataViewColumnDefViewModel per
            // definition; unlike the data view's Columns, IsSortedCollection is not set here.
            ColumnDefs = new ResourceCollectionViewModel<DataViewColumnDefViewModel, alnevan.galnelio.dataview.ColumnDef>(
                iconSource: "DataViewColumnDef.png",
                resources: Resource.ColumnsDef,
                initialization: (alnevan.galnelio.dataview.ColumnDef c) =>
                {
                    return new DataViewColumnDefViewModel(c);
                })
            {
                DisplayName = "Column Definitions"
            };
            // The Add Column Definition item sits on the collection node, not on this definition
            // node.
            ColumnDefs.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Column Definition...", ExecuteAction = AddColumnDef });
            Children.Add(ColumnDefs);

            // The data source node wraps the DataSource object of the resource passed in.
            DataSource = new DataSourceViewModel(dataViewDef.DataSource)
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

        private void AddColumnDef()
        {
            // The input dialog checks each entry with IsValidName. A null or empty result, as when
            // nothing valid is entered, adds nothing.
            var name = Shell.ShowInput("New Column Definition", "Enter a name for the column definition:", "The name of the column definition is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                // Each new definition gets a control of type GridColumn, so the control child node
                // built by DataViewColumnDefViewModel has an object to wrap.
                ColumnDefs.Children.Add(new DataViewColumnDefViewModel(new galnelio.dataview.ColumnDef
                {
                    Name = name,
                    Control = new galnelio.ui.Control()
                    {
                        Type = "GridColumn"
                    }
                }));
            }
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Only a Label editor is added, using App.LabelList, CultureLabelConverter and an
            // add-label action that assigns the new label to Label.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g
                    .WithEditor<DataViewDefViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(this, a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => { App.AddLabel(l => Label = l); }, new CultureLabelConverter()))
                );
        }

        #region ICloneableViewModel
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy wraps a new DataViewDef built from the current resource with the false
            // flag, and gets its own child nodes from the constructor.
            return new DataViewDefViewModel(new alnevan.galnelio.dataview.DataViewDef(Resource, false));
        }
        #endregion
    }
}
