/*
 * Wraps a save operation with its own icon and no properties beyond those inherited from
 * OperationViewModel; the Resource property narrows the base resource to SaveOperation.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public class SaveOperationViewModel : OperationViewModel, ICloneableViewModel
    {
        public new SaveOperation Resource => (SaveOperation)base.Resource;

        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("SaveOperation.png");
        public override bool CanOpen => false;

        public SaveOperationViewModel(SaveOperation saveOperation) : base(saveOperation)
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
        /// The parent argument is unused; the clone wraps a new SaveOperation constructed from the
        /// current resource.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new SaveOperationViewModel(new SaveOperation(Resource));
        }
    }
}
