/*
 * Wraps a script operation and adds a Script Name property that reads and writes the
 * ScriptOperation resource, marking the node dirty only when the value actually changes.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public class ScriptOperationViewModel : OperationViewModel, ICloneableViewModel
    {
        /// <summary>
        /// IconSource is not overridden here, so the node shows the base operation icon.
        /// </summary>
        public ScriptOperationViewModel(ScriptOperation scriptOperation) : base(scriptOperation)
        {
        }

        public override bool CanOpen => false;

        public new ScriptOperation Resource => (ScriptOperation)base.Resource;

        [DisplayName("Script Name")]
        public string ScriptName
        {
            get { return Resource.ScriptName; }
            set
            {
                if (Resource.ScriptName != value)
                {
                    Resource.ScriptName = value;
                    DirtyNotifyOfPropertyChange(nameof(ScriptName));
                }
            }
        }

        /// <summary>
        /// Ignores the parent and wraps a new ScriptOperation constructed from the current
        /// resource, so the cloned node keeps its type.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new ScriptOperationViewModel(new ScriptOperation(Resource));
        }
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
    }
}
