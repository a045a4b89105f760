/*
 * Presents a Behaviors resource as a tree node whose only child is a collection of persist
 * behavior nodes. The constructor builds that collection from the resource's persist behaviors and
 * uses PersistBehaviorViewModel.OnNewPersistBehavior as its per-item factory. It gives the
 * collection an "Add Persist Behavior..." menu entry that runs AddPersistBehavior. The node itself
 * gets a Remove entry that detaches it from its parent. It has no name of its own and cannot be
 * opened.
 */
using alnevan.galnelio.hub.behavior;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Behavior
{
    [LocalizedDisplayName(typeof(BehaviorsViewModel))]
    public class BehaviorsViewModel : ResourceViewModel<alnevan.galnelio.hub.behavior.Behaviors>
    {
        #region Properties

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("Behaviors.png");
            }
        }

        /// <summary>
        /// The node carries no name: reads give null, writes are dropped, and Browsable(false)
        /// keeps the empty value out of the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        public override bool CanOpen
        {
            get
            {
                return false;
            }
        }

        public CollectionViewModel<PersistBehaviorViewModel> PersistBehaviors { get; private set; }

        #endregion Properties

        #region Construction

        public BehaviorsViewModel(alnevan.galnelio.hub.behavior.Behaviors behaviors) : base(behaviors)
        {
            // Create persist behaviors.  Since we already have resources loaded, we pass one we have in a snapshot collection.
            PersistBehaviors = new ResourceCollectionViewModel<PersistBehaviorViewModel, alnevan.galnelio.hub.behavior.PersistBehavior>(
                        "PersistBehavior.png",
                        Resource.PersistBehaviors(),
                        p => PersistBehaviorViewModel.OnNewPersistBehavior(p))
            {
                DisplayName = "Persist Behaviors"
            };
            // The add entry sits on the collection node rather than on this node, so it appears in
            // the collection's own tree menu.
            PersistBehaviors.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Persist Behavior...",
                ExecuteAction = AddPersistBehavior
            });
            Children.Add(PersistBehaviors);

            // Remove is offered only while the parent's CanRemoveChild allows it; running it just
            // takes this node out of the parent's Children.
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

        /// <summary>
        /// Asks the user to pick a persist behavior type through the registry prompt. If the user
        /// accepts, the selected item's Create result is appended to the persist behaviors
        /// collection.
        /// </summary>
        private void AddPersistBehavior()
        {
            var data = ResourceRegistry<IResourceViewModel<PersistBehavior>, PersistBehavior>.ShowPrompt(
                "New Persist Behavior",
                "Select a new persist behavior:",
                "The persist behavior type is required.");
            // Comparing with true means that any result other than an explicit acceptance, such as
            // a cancel, adds nothing.
            if (data.Accepted == true)
            {
                var vm = data.SelectedItem.Create();
                PersistBehaviors.Children.Add(vm);
            }
        }
    }
}
