/*
 * Wraps one sort entry as a tree node with two editable values, the field name and the direction.
 * Both write through to the resource and raise dirty notifications. The field name doubles as the
 * node's label: it is set when the node is initialized and again on each change. Name is hidden;
 * its getter returns null and its setter ignores assignments, so the entry is identified only by
 * its field. A Remove menu item hands removal to the parent node.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.data;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Sort
{
    public class SortViewModel : ResourceViewModel<alnevan.galnelio.data.Sort>
    {
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Sort.png"); }
        }

        #region Resource Properties

        /// <summary>
        /// Hidden from the property listing. Reads return null and writes are discarded, so
        /// renaming a sort entry has no effect.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Name
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }

        [DisplayName("Field Name")]
        public string FieldName
        {
            get { return Resource.FieldName; }
            set
            {
                if (Resource.FieldName != value)
                {
                    Resource.FieldName = value;
                    // The tree label is updated before the notification, so listeners see the new
                    // label along with the changed field.
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(() => FieldName);
                }
            }
        }

        /// <summary>
        /// Direction changes do not touch the label. Only FieldName drives DisplayName.
        /// </summary>
        public alnevan.galnelio.data.Sort.SortOrder Direction
        {
            get { return Resource.Direction; }
            set
            {
                if (Resource.Direction != value)
                {
                    Resource.Direction = value;

                    DirtyNotifyOfPropertyChange(() => Direction);
                }
            }
        }

        #endregion // Resource Properties

        #region ViewModel Properties

        public override bool CanOpen
        {
            get { return false; }
        }

        #endregion // ViewModel Properties

        #region Constructors

        public SortViewModel(alnevan.galnelio.data.Sort sort)
            : base(sort)
        {
        }

        #endregion // Constructors

        #region ViewModel Overrides

        protected override void OnInitializeViewModel()
        {
            // The constructor does not set the label, so it is taken from the field name here. A
            // sort just added through AddSort shows the fresh Sort's field name until one is
            // entered.
            DisplayName = FieldName;
            // Both the enable check and the removal are handed to the parent node.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        #endregion // ViewModel Overrides
    }
}
