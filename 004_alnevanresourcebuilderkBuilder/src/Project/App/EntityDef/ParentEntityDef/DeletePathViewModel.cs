/*
 * Edits an EntityDeletePath resource, which holds a path string and an Optional flag. Each setter
 * writes to the resource and marks the node dirty only when the value changes. Path is hidden from
 * the default grid and offered instead through a path editor that CreateInspectableObjectBuilder
 * seeds with the enclosing entity definition's composite name. The constructor adds a Remove menu
 * entry that detaches the node from its parent.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Editors;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.ParentEntityDef
{
    public class DeletePathViewModel : ResourceViewModel<EntityDeletePath>
    {
        #region Properties

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("DeletePath.png");
            }
        }

        /// <summary>
        /// Delete paths have no name: reads give null, writes are ignored and the property stays
        /// hidden.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Hidden so that the path is edited only through the path editor added in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        public string Path
        {
            get
            {
                return Resource.Path();
            }
            set
            {
                if (Resource.Path() != value)
                {
                    Resource.Path(value);

                    DirtyNotifyOfPropertyChange(nameof(Path));
                }
            }
        }

        public bool Optional
        {
            get
            {
                return Resource.Optional();
            }
            set
            {
                // Example: changing Optional from false to true writes the resource and raises a
                // dirty notification; setting it to true again does nothing.
                if (Resource.Optional() != value)
                {
                    Resource.Optional(value);

                    DirtyNotifyOfPropertyChange(nameof(Optional));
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

        public DeletePathViewModel(EntityDeletePath deletePath) : base(deletePath)
        {
            // Remove is available only while the parent's CanRemoveChild allows it; running it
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

        /// <summary>
        /// Adds a path editor for Path in the general group, seeded with the composite name of
        /// App.RootName and the ancestor entity definition's name. The node must have an
        /// EntityDefViewModel ancestor, because entityDef.Name is read without a check.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Get parent.
            EntityDefViewModel entityDef = this.GetAncestorViewModel<EntityDefViewModel>();

            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor<DeletePathViewModel, string, PathEditorViewModel>(
                        this,
                        a => a.Path,
                        new PathEditorViewModel(App, new[] { ObjectNameHelper.CreateCompositeObjectName(App.RootName, entityDef.Name) })));
        }
    }
}
