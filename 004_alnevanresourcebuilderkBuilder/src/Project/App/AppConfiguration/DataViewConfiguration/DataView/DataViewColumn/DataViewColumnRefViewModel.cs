/*
 * Presents one column reference of a data view as a tree node whose only editable field is the
 * name of the column definition it points at. The inspector offers that name from a combo box. Its
 * choices are the column definitions of the data view definition named by the enclosing
 * DataViewViewModel, found in the enclosing DataViewConfigurationViewModel. Name is hidden and
 * empty, so the tree label follows ColumnDef through DisplayName. The Move Up and Move Down menu
 * items decide their enabled state from the data view's resource list ColumnsReferences. They then
 * reorder the view-model collection's Children, so both lists are expected to hold the same order.
 */
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataViewDef;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataViewConfiguration.DataView.DataViewColumn
{
    public class DataViewColumnRefViewModel : ResourceViewModel<alnevan.galnelio.dataview.DataViewColumnRef>, ICloneableViewModel
    {
        [Browsable(false)]
        public override string Name
        {
            get
            {
                // Always null, and the setter ignores input; the node is identified by ColumnDef
                // instead, which is copied into DisplayName.
                return null;
            }
            set
            {
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("DataViewColumnRef.png"); }
        }
        public override bool CanOpen
        {
            get { return false; }
        }

        [Browsable(false)]
        [DisplayName("Column Definition")]
        public string ColumnDef
        {
            get
            {
                return Resource.ColumnDef;
            }
            set
            {
                // Acts only on a real change. It stores the definition name on the resource,
                // relabels the tree node with it and marks the model dirty.
                if (Resource.ColumnDef != value)
                {
                    Resource.ColumnDef = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("ColumnDef");
                }
            }
        }
        [DisplayName("Cultured Layout Tag")]
        public galnelio.culture.LayoutField LayoutField
        {
            get
            {
                return Resource.LayoutField;
            }
            set
            {
                if (Resource.LayoutField != value)
                {
                    Resource.LayoutField = value;
                    DirtyNotifyOfPropertyChange("LayoutField");
                }
            }
        }

        public IEnumerable<string> ColumnDefs
        {
            get
            {
                // Walks up the tree to the configuration and to the data view that owns this
                // column reference.
                DataViewConfigurationViewModel configuration = GetAncestorViewModel<DataViewConfigurationViewModel>();
                DataViewViewModel dataView = GetAncestorViewModel<DataViewViewModel>();
                // The data view stores its definition as a composite name, so it is reduced with
                // ObjectNameHelper before being compared with the plain definition names.
                DataViewDefViewModel dataViewDef = configuration.DataViewDefs.FirstOrDefault(d => d.Name == ObjectNameHelper.GetObjectNameFromCompositeName(dataView.DataViewDef));
                if (dataViewDef != null)
                    return dataViewDef.ColumnDefs.Select(d => d.Name);

                // If no definition matches (for example, the data view has no definition chosen
                // yet), the combo box gets no choices instead of failing.
                return Array.Empty<string>();
            }
        }

        public DataViewColumnRefViewModel(alnevan.galnelio.dataview.DataViewColumnRef dataViewColumnRef) : base(dataViewColumnRef)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // The constructor leaves DisplayName unset, so the label is taken from ColumnDef here;
            // a reference created empty starts with whatever ColumnDef the new resource holds.
            DisplayName = ColumnDef;
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Up", ExecuteAction = MoveUp, CanExecuteAction = CanMoveUp });
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Down", ExecuteAction = MoveDown, CanExecuteAction = CanMoveDown });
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

            // Base initialization runs after the menu items are in place.
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        bool CanMoveDown()
        {
            // Goes from the collection node up to its DataViewViewModel and checks the position of
            // this resource in ColumnsReferences. With 3 columns, the one at index 2 equals Count
            // - 1, so Move Down is disabled for it.
            List<galnelio.dataview.DataViewColumnRef> columns = GetParentViewModel<CollectionViewModel<DataViewColumnRefViewModel>>().GetParentViewModel<DataViewViewModel>().Resource.ColumnsReferences;
            if (columns.IndexOf(Resource) == columns.Count - 1)
                return false;

            return true;
        }
        bool CanMoveUp()
        {
            List<galnelio.dataview.DataViewColumnRef> columns = GetParentViewModel<CollectionViewModel<DataViewColumnRefViewModel>>().GetParentViewModel<DataViewViewModel>().Resource.ColumnsReferences;
            // The first column cannot move up. Any other index, including the last, can.
            if (columns.IndexOf(Resource) == 0)
                return false;

            return true;
        }
        void MoveUp()
        {
            var collection = GetParentViewModel<CollectionViewModel<DataViewColumnRefViewModel>>();
            // The position is taken from the view-model Children, not the resource list; the
            // can-move checks rule out the first place, so index - 1 stays in range. Index 2 moves
            // to 1.
            var index = collection.Children.IndexOf(this);
            collection.Children.Move(index, index - 1);
        }
        void MoveDown()
        {
            var collection = GetParentViewModel<CollectionViewModel<DataViewColumnRefViewModel>>();
            var index = collection.Children.IndexOf(this);
            // The mirror of MoveUp, which CanMoveDown keeps within range. With 3 children, index 1
            // moves to 2.
            collection.Children.Move(index, index + 1);
        }


        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds a combo-box editor for ColumnDef to the general group. Its choices come through
            // a lambda over ColumnDefs, so they are read when the editor asks rather than fixed
            // here.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor<DataViewColumnRefViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(
                        this, a => a.ColumnDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => ColumnDefs))
                    );
        }

        #region ICloneableViewModel
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy wraps a new DataViewColumnRef built from the current resource, so edits to
            // the copy go to that new resource.
            return new DataViewColumnRefViewModel(new galnelio.dataview.DataViewColumnRef(Resource));
        }
        #endregion
    }
}
