/*
 * Presents an OnDirectivePersist resource as a nameless tree node that cannot be opened. Its one
 * editable value is the entity definition, chosen from the application's list. A Remove menu item
 * is added when the node is initialized.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    public class OnDirectivePersistViewModel : ResourceViewModel<OnDirectivePersist>
    {
        /// <summary>
        /// Hidden, and it ignores assignments. The tree label comes from DisplayName, which
        /// OnDirectiveViewModel sets to "Persist".
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set {  }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("OnDirectivePersist.png"); }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        [Browsable(false)]
        [DisplayName("Entity Definition")]
        public string EntityDef
        {
            get { return Resource.EntityDef(); }
            set
            {
                // An unchanged value is skipped, so the node is not marked dirty.
                if (Resource.EntityDef() != value)
                {
                    Resource.EntityDef(value);
                    DirtyNotifyOfPropertyChange(nameof(EntityDef));
                }
            }
        }

        public OnDirectivePersistViewModel(OnDirectivePersist onDirectivePersist)
            : base(onDirectivePersist)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // Removing this node from the parent's Children triggers
            // OnDirectiveViewModel.OnChildrenChanged. That resets the parent's Persist to null and
            // clears the persist setting on the resource.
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
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                        .WithEditor(this, p => p.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.AppEntityDefList).IncludeEmpty())
                );
        }
    }
}
