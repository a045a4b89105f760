/*
 * Presents one column definition of a data view definition as a tree node. It has a validated Name
 * and a culture Label, and its single child is a node for the control that renders the column.
 * Column references in data views pick definitions by this Name. The constructor builds the
 * control child and a Remove menu item. The inspector adds only a Label editor to the general
 * group.
 */
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef.DataViewColumnDef
{
    public class DataViewColumnDefViewModel : ResourceViewModel<alnevan.galnelio.dataview.ColumnDef>, ICloneableViewModel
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
                    // A rejected name throws before anything changes, so the resource and the tree
                    // label keep their old values.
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
            get { return ImageSourceHelper.GetResource("DataViewColumnDef.png"); }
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
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }

        public ControlViewModel Control { get; private set; }

        public DataViewColumnDefViewModel(alnevan.galnelio.dataview.ColumnDef dataViewColumnDef) : base(dataViewColumnDef)
        {
            // The control node wraps the Control object held by the definition passed in and is
            // the only child added here.
            Control = new ControlViewModel(dataViewColumnDef.Control);
            Children.Add(Control);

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

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The Label editor lists App.LabelList, shows values through CultureLabelConverter and
            // can add a new label that is assigned to Label at once.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g
                    .WithEditor<DataViewColumnDefViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(this, a => a.Label,
                        new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => { App.AddLabel(l => Label = l); }, new CultureLabelConverter()))
                );
        }

        #region ICloneableViewModel
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy wraps a new ColumnDef built from the current resource and gets its own
            // control node from the constructor.
            return new DataViewColumnDefViewModel(new alnevan.galnelio.dataview.ColumnDef(Resource));
        }
        #endregion
    }
}
