/*
 * Shared base for activity settings view models: it wraps a resource, hides its own tree node, and
 * leaves each subclass to describe its inspector editors.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public abstract class SettingsViewModel<TResource> : ResourceViewModel<TResource>, ISettingsViewModel
    {





        public abstract void AddPropertyEditors(InspectableObjectBuilder builder);

        public SettingsViewModel(TResource resource)
            : base(resource)
        {
            // Subclasses that have child lists attach them to ParentViewModel instead.
            this.TreeIsVisible = false;
        }





        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }




    }
}
