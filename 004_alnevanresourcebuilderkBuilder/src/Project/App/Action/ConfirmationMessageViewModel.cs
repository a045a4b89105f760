/*
 * A tree view model that wraps a ConfirmationMessage resource, exposes its Caption and Detail for
 * editing, and offers a Remove entry in the tree menu. Edits write straight into the wrapped
 * resource and call DirtyNotifyOfPropertyChange only when the value actually changes. The item
 * hides Name from the property grid, reports CanOpen as false, and adds its menu item during
 * initialization before the base initialization runs.
 */
using System;
using System.Collections.Generic;

using Gemini.Modules.Inspector;

using alnevan.galnelio.message;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Action
{
    public class ConfirmationMessageViewModel : ResourceViewModel<ConfirmationMessage>
    {
        #region Data Model (overridden) Properties
        /// <summary>
        /// Name is hidden from the inspector and has no storage: reads return null and writes are
        /// dropped.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Name { get => null; set { } }
        #endregion

        #region Shell (overridden) Properties
        public override Uri IconSource => ImageSourceHelper.GetResource("Message.png");
        #endregion

        #region Editor (overridden) Properties
        public override bool CanOpen => false;
        #endregion

        #region Caption Property
        public string Caption
        {
            get { return Resource.Caption; }
            set
            {
                // Skipping equal values keeps a no-op edit from marking the item dirty.
                if (Resource.Caption != value)
                {
                    Resource.Caption = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        #endregion

        #region Detail Property
        public string Detail
        {
            get { return Resource.Detail; }
            set
            {
                if (Resource.Detail != value)
                {
                    Resource.Detail = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        #endregion

        #region Constructor
        public ConfirmationMessageViewModel(ConfirmationMessage confirmationMessage)
            : base(confirmationMessage)
        {
        }
        #endregion

        #region OnInitializeViewModel()
        protected override void OnInitializeViewModel()
        {
            // Removal is delegated to the parent, which decides through CanRemoveChild whether
            // this child may go and owns the Children collection it is taken out of.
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

        #region OnUninitializeViewModel()
        protected override void OnUninitializeViewModel()
        {

            base.OnUninitializeViewModel();
        }
        #endregion

        #region CreateInspectableObjectBuilder()
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }
        #endregion
    }
}
