/*
 * Wraps a Parenting resource so it can appear as a tree node with inspector-editable settings.
 * Each setting reads through the resource's accessor methods and writes back only when the new
 * value differs, then raises a change notification that also marks the item dirty. The node has no
 * name of its own and cannot be opened. Its only tree command is Remove, which is registered on
 * initialization and acts through the parent view model's child collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;

using Gemini.Framework.MetadataReview;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Threading;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.MainWindow;
using Gemini.Modules.ErrorList;
using Gemini.Modules.Output;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    [LocalizedDisplayName(typeof(ParentingViewModel))]
    [LocalizedDescription(typeof(ParentingViewModel))]
    public class ParentingViewModel : ResourceViewModel<Parenting>
    {
        #region Properties

        /// <summary>
        /// Name always reads as null and silently ignores assignments, and it is hidden from the
        /// property grid, so the node offers no editable name.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => null;
            set { }
        }
                
        public override Uri IconSource => ImageSourceHelper.GetResource("Parenting.png");

        /// <summary>
        /// Returns false, so this node is never offered as something to open.
        /// </summary>
        public override bool CanOpen => false;

        [LocalizedDisplayName(typeof(ParentingViewModel), nameof(ParentAttribute))]
        [LocalizedDescription(typeof(ParentingViewModel), nameof(ParentAttribute))]
        public string ParentAttribute
        {
            get { return Resource.ParentAttribute(); }
            set
            {
                // The equality check keeps assignments of an unchanged value from marking the item
                // dirty or raising a notification.
                if (Resource.ParentAttribute() != value)
                {
                    Resource.ParentAttribute(value);
                    DirtyNotifyOfPropertyChange(nameof(ParentAttribute));
                }
            }
        }

        [DisplayName("Parent Link Attribute")]
        public string ParentLinkAttribute
        {
            get { return Resource.ParentLinkAttribute(); }
            set
            {
                if (Resource.ParentLinkAttribute() != value)
                {
                    Resource.ParentLinkAttribute(value);
                    DirtyNotifyOfPropertyChange(nameof(ParentLinkAttribute));
                }
            }
        }

        [DisplayName("Link In Parent")]
        public bool LinkInParent
        {
            // GetValueOrDefault makes an unset flag read as false.
            get { return Resource.LinkInParent().GetValueOrDefault(); }
            set
            {
                // This compares a nullable stored value with a plain bool, so null differs from
                // false. Assigning false to an unset flag therefore writes an explicit false and
                // marks the item dirty, even though the getter already showed false.
                if (Resource.LinkInParent() != value)
                {
                    Resource.LinkInParent(value);
                    DirtyNotifyOfPropertyChange(nameof(LinkInParent));
                }
            }
        }

        [DisplayName("Match Hub Definition Entity Definition")]
        public bool MatchHubDefEntityDef
        {
            // Reads the same way as LinkInParent: an unset value shows as false, and assigning
            // false to it still stores an explicit value.
            get { return Resource.MatchHubDefEntityDef().GetValueOrDefault(); }
            set
            {
                if (Resource.MatchHubDefEntityDef() != value)
                {
                    Resource.MatchHubDefEntityDef(value);
                    DirtyNotifyOfPropertyChange(nameof(MatchHubDefEntityDef));
                }
            }
        }

        #endregion

        #region Constructors

        public ParentingViewModel(Parenting parenting)
            : base(parenting)
        {
        }

        #endregion

        #region Lifecycle

        protected override void OnInitializeViewModel()
        {
            // Remove is enabled only while the parent agrees this child may be removed, and it
            // acts by taking this view model out of the parent's Children. ParentViewModel must
            // therefore be set before the menu is used. The item is added before the base
            // initialization runs.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            // Adds nothing beyond the base teardown.
            base.OnUninitializeViewModel();
        }

        #endregion

    }

}
