/*
 * Wraps a custom inflow operation and exposes its target attributes as a child collection node in
 * the tree. The constructor makes sure the resource has an attribute list, wraps that list, and
 * attaches an Add Target Attribute menu item that prompts for a validated name and appends a new
 * attribute view model. Cloning wraps a new CustomOperation built from the current one, ignoring
 * the parent argument.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public class CustomOperationViewModel : OperationViewModel, ICloneableViewModel
    {
        public new CustomOperation Resource => (CustomOperation)base.Resource;
        
        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("CustomOperation.png");
        public override bool CanOpen => false;

        public CollectionViewModel<TransformTargetAttributeViewModel> TargetAttributes { get; private set; }

        public CustomOperationViewModel(CustomOperation customOperation) : base(customOperation)
        {
            // A missing list is replaced with an empty one, so the collection node has a list to
            // wrap and new attributes land in the resource.
            if (Resource.TargetAttributes == null)
                Resource.TargetAttributes = [];

            TargetAttributes = new
                ResourceCollectionViewModel<TransformTargetAttributeViewModel, TransformTargetAttribute>(
                    "Attribute.png",
                    Resource.TargetAttributes,
                    a => new TransformTargetAttributeViewModel(a))
                {
                    DisplayName = "Target Attributes"
                };

            TargetAttributes.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Target Attribute",
                ExecuteAction = AddTargetAttribute
            });

            Children.Add(TargetAttributes);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddTargetAttribute()
        {
            // The prompt checks each entry against the application's name rule; a null or empty
            // result adds nothing, and a new attribute always starts with the String data type.
            var attributeName = Shell.ShowInput(
                "New Attribute"
                , "Enter a name for the attribute:"
                , "The name of the attribute is invalid."
                , n => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(attributeName))
            {
                TargetAttributes.Children.Add(
                    new TransformTargetAttributeViewModel(new()
                    {
                        Name = attributeName,
                        DataType = galnelio.entity.EntityAttributeDataType.String
                    }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new CustomOperationViewModel(new CustomOperation(Resource));
        }
    }
}
