/*
 * Edits a script settings resource: its script text plus two child collections, parameters and
 * method redirects, each shown as its own tree node with an add command. The constructor builds
 * both collection nodes over Resource.Parameters and Resource.MethodRedirects. Each node gets a
 * factory that wraps a resource in its item view model, and both are added to Children with
 * Parameters first.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings.MethodRedirect;
using alnevan.galnelio.parameter;
using alnevan.galnelio.script;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings
{
    public class ScriptSettingsViewModel : ResourceViewModel<alnevan.galnelio.script.ScriptSettings>
    {
        [System.ComponentModel.Browsable(false)]
        public override string Name { get => null; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("Script.png");

        public override bool CanOpen => false;

        public string Script
        {
            get => Resource.Script;
            set
            {
                // Assigning the same script again is ignored, so only real edits are reported.
                if (Resource.Script != value)
                {
                    Resource.Script = value;
                    DirtyNotifyOfPropertyChange("Script");
                }
            }
        }

        /// <summary>
        /// Both collection nodes are assigned only in the constructor.
        /// </summary>
        public CollectionViewModel<ParameterViewModel> Parameters { get; private set; }
        public CollectionViewModel<MethodRedirect.MethodRedirectViewModel> MethodRedirects { get; private set; }

        public ScriptSettingsViewModel(alnevan.galnelio.script.ScriptSettings scriptSettings) : base(scriptSettings)
        {
            Parameters = new ResourceCollectionViewModel<ParameterViewModel, alnevan.galnelio.parameter.Parameter>("Parameter.png", Resource.Parameters, p => new ParameterViewModel(p)) { DisplayName = "Parameters" };
            Parameters.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Parameter...", ExecuteAction = AddParameter });
            Children.Add(Parameters);

            MethodRedirects = new ResourceCollectionViewModel<MethodRedirectViewModel, alnevan.galnelio.script.MethodRedirect>("MethodRedirect.png", Resource.MethodRedirects, mr => new MethodRedirectViewModel(mr)) { DisplayName = "Method Redirects" };
            MethodRedirects.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Method Redirect...", ExecuteAction = AddMethodRedirect });
            Children.Add(MethodRedirects);
        }

        protected override void OnInitializeViewModel()
        {
            // Remove asks the parent both whether removal is allowed and to carry it out, so it
            // needs a parent to be set.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddParameter()
        {
            var name = Shell.ShowInput("New Parameter", "Enter a name for the parameter:", "The name of the parameter is invalid.", n => Shell.ApplicationService.IsValidName(n));
            // The name is checked with IsValidName inside the prompt; a null or empty result adds
            // nothing.
            if (!string.IsNullOrEmpty(name))
            {
                Parameters.Children.Add(new ParameterViewModel(new alnevan.galnelio.parameter.Parameter { Name = name }));
            }
        }

        private void AddMethodRedirect()
        {
            // Unlike a parameter, a method redirect is added without a prompt, around a new
            // MethodRedirect whose From and To keep whatever values that resource starts with.
            MethodRedirects.Children.Add(new MethodRedirect.MethodRedirectViewModel(new alnevan.galnelio.script.MethodRedirect()));
        }
    }
}
