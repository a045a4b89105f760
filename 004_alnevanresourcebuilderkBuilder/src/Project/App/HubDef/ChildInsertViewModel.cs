/*
 * Wraps a ChildInsert resource as a tree node with one editable text property, DefaultStep, and a
 * Remove menu entry. Edits are written straight to the resource, and the node is marked dirty only
 * when the value changes. The node cannot be opened, and its Name always reads as null and is
 * hidden from the property grid.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    [LocalizedDisplayName(typeof(ChildInsertViewModel))]
    public class ChildInsertViewModel : ResourceViewModel<ChildInsert>
    {
        [Browsable(false)]
        public override string Name { get => null; set { } }
        public override Uri IconSource { get => Helpers.ImageSourceHelper.GetResource("ChildInsert.png"); }
        [LocalizedDisplayName(typeof(ChildInsertViewModel), nameof(DefaultStep))]
        [LocalizedDescription(typeof(ChildInsertViewModel), nameof(DefaultStep))]
        public string DefaultStep
        {
            get => Resource.DefaultStep();
            set
            {
                // Writing the same value again is a no-op and leaves the dirty state as it was.
                if (Resource.DefaultStep() != value)
                {
                    Resource.DefaultStep(value);
                    DirtyNotifyOfPropertyChange(nameof(DefaultStep));
                }
            }
        }

        #region Constructor
        public ChildInsertViewModel(ChildInsert childInsert)
            : base(childInsert)
        {
        }

        /// <summary>
        /// CanOpen returns false, so this node reports that it cannot be opened.
        /// </summary>
        public override bool CanOpen => false;

        #endregion
        #region InitializeViewModel
        protected override void OnInitializeViewModel()
        {
            // Remove first asks the parent whether this child may go, then removes it from the
            // parent's Children; the entry is added before the base initialization runs.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            base.OnInitializeViewModel();
        }

        #endregion
        #region UninitializeViewModel
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        #endregion
    }
}
