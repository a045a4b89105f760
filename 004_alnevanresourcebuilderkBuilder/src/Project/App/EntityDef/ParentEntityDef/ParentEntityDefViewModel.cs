/*
 * Wraps a ParentEntityDef resource as a tree node whose name is fixed and whose only editable
 * setting is SuppressInheritedSearches. That flag is written straight to the resource and marks
 * the node dirty only when it changes. The node cannot be opened, and its constructor gives it a
 * Remove menu entry that detaches it from its parent.
 */
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.ParentEntityDef
{
    [LocalizedDisplayName(typeof(ParentEntityDefViewModel))]
    public class ParentEntityDefViewModel : ResourceViewModel<alnevan.galnelio.entity.ParentEntityDef>
    {
        #region Properties

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("ParentEntityDef.png");
            }
        }

        /// <summary>
        /// The name is read-only in the grid and also in code: the getter reads the resource's Name
        /// property and the setter discards any value.
        /// </summary>
        [LocalizedDisplayName(typeof(ParentEntityDefViewModel), "Name")]
        [LocalizedDescription(typeof(ParentEntityDefViewModel), "Name")]
        [ReadOnly(true)]
        public override string Name
        {
            get { return Resource.Name; }
            set { }
        }

        [DisplayName("Suppress Inherited Searches")]
        [Description("Setting this flag prevents entities from being returned for wildcard entity definition searches that look for the parent entity definition or it's parents.")]
        public bool SuppressInheritedSearches
        {
            get { return Resource.SuppressInheritedSearches; }
            set
            {
                // Example: with the flag already true, assigning true skips both the write and the
                // dirty notification.
                if (Resource.SuppressInheritedSearches != value)
                {
                    Resource.SuppressInheritedSearches = value;
                    DirtyNotifyOfPropertyChange(nameof(SuppressInheritedSearches));
                }
            }
        }

        public override bool CanOpen
        {
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Construction

        public ParentEntityDefViewModel(alnevan.galnelio.entity.ParentEntityDef parentEntityDef) : base(parentEntityDef)
        {
            // Remove is enabled only while the parent's CanRemoveChild allows it; running it
            // removes this node from the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = (() =>
                {
                    // Remove from parent.
                    ParentViewModel.Children.Remove(this);
                })
            });
        }

        /// <summary>
        /// Perform initialization.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            // Call base.
            base.OnInitializeViewModel();
        }

        #endregion Initialization
    }
}
