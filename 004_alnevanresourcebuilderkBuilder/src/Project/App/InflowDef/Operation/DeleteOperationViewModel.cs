/*
 * Wraps a delete operation with its own icon and no extra properties, so it edits only the
 * description, transaction scope and working set inherited from OperationViewModel.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow.operation;
using System;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public class DeleteOperationViewModel : OperationViewModel, ICloneableViewModel
    {
        /// <summary>
        /// Narrows the base resource to DeleteOperation; the constructor accepts only that type, so
        /// the cast holds.
        /// </summary>
        public new DeleteOperation Resource => (DeleteOperation)base.Resource;

        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("DeleteOperation.png");
        public override bool CanOpen => false;

        public DeleteOperationViewModel(DeleteOperation deleteOperation) : base(deleteOperation)
        {

        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Ignores the parent and wraps a new DeleteOperation constructed from the current
        /// resource.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new DeleteOperationViewModel(new DeleteOperation(Resource));
        }
    }
}
