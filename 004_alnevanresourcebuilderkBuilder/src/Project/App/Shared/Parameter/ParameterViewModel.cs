/*
 * Wraps a named parameter resource and its string Value for editing in the tree, with a Remove
 * menu entry and a clone operation.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.parameter;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter
{
    public class ParameterViewModel : ResourceViewModel<alnevan.galnelio.parameter.Parameter>, ICloneableViewModel
    {
        public override string Name
        {
            get => Resource.Name;
            set
            {
                // The name is validated only when it actually changes. An invalid name throws
                // before anything is written, leaving Resource and DisplayName untouched, while a
                // valid one updates both so the tree label follows the name.
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Parameter.png");

        public override bool CanOpen => false;

        public string Value
        {
            get => Resource.Value;
            set
            {
                // Assigning the same value is ignored, so no change is reported.
                if (Resource.Value != value)
                {
                    Resource.Value = value;
                    DirtyNotifyOfPropertyChange("Value");
                }
            }
        }

        public ParameterViewModel(alnevan.galnelio.parameter.Parameter parameter) : base(parameter)
        { }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Passes the current Resource to the Parameter constructor and wraps the result in a
            // fresh view model that is not attached to any parent; the parent argument is not
            // used.
            return new ParameterViewModel(new alnevan.galnelio.parameter.Parameter(Resource));
        }
    }
}
