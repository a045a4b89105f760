/*
 * Serves as the common abstract base for persist behavior tree nodes. It exposes the behavior's
 * name with validation and adds a Remove menu entry during initialization. OnNewPersistBehavior
 * passes a resource to ResourceRegistry to obtain the matching view model, and BehaviorsViewModel
 * uses it as the factory for its persist behaviors collection.
 */
using alnevan.galnelio.hub.behavior;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Behavior
{
    public abstract class PersistBehaviorViewModel : ResourceViewModel<alnevan.galnelio.hub.behavior.PersistBehavior>
    {
        #region Properties

        public override string Name
        {
            get { return Resource.Name(); }
            set
            {
                // An unchanged name returns early, so validation runs only on real edits.
                if (Resource.Name() != value)
                {
                    // Make sure the name is valid.
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        // Throwing before the write leaves the resource, the display name and the
                        // dirty state untouched when a name is rejected.
                        throw new Exception("Invalid Name");
                    }

                    // Save.
                    Resource.Name(value);
                    // DisplayName follows the saved name so that the node's label matches the
                    // resource.
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("PersistBehavior.png");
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

        public PersistBehaviorViewModel(alnevan.galnelio.hub.behavior.PersistBehavior persistBehavior) : base(persistBehavior)
        {
        }

        #endregion Construction

        /// <summary>
        /// Perform initialization.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            // The Remove entry is added here, ahead of the base initialization, rather than in the
            // constructor; it is enabled only while the parent's CanRemoveChild allows it.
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

            // Call base.
            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Perform uninitialization.
        /// </summary>
        protected override void OnUninitializeViewModel()
        {
            // Call base.
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The resource defaults to null; whatever is passed goes unchanged to the registry, whose
        /// result is returned as a PersistBehaviorViewModel.
        /// </summary>
        public static PersistBehaviorViewModel OnNewPersistBehavior(alnevan.galnelio.hub.behavior.PersistBehavior persistBehavior = null)
        {
            return ResourceRegistry<PersistBehaviorViewModel, PersistBehavior>.Create(persistBehavior);
        }
    }
}
