/*
 * Base for every inflow operation view model. It forwards description, transaction scope and
 * working set to the wrapped Operation resource, marking the node dirty only on real changes. At
 * initialization each operation gets Move Up, Move Down and Remove menu items; the move items find
 * the nearest ancestor implementing ICanMoveChild<OperationViewModel> and delegate to it. The
 * static OnNewOperation factory maps an operation kind to the matching subclass, serving both the
 * add-operation prompt and the wrapping of stored operations.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public abstract class OperationViewModel : ResourceViewModel<galnelio.inflow.operation.Operation>
    {
        /// <summary>
        /// Operations carry no name at this level: the getter yields null, setting is ignored and
        /// the property is hidden from the property grid; EventOperationViewModel overrides this
        /// with a real name.
        /// </summary>
        [Browsable(false)]
        public override string Name 
        { 
            get => null!;
            set { }
        }

        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("Operation.png");
        public override bool CanOpen => false;

        public string? Description
        {
            get { return Resource.Description; }
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }

        [DisplayName("Transaction Scope")]
        public OperationTransactionScope TransactionScope
        {
            get { return Resource.TransactionScope; }
            set
            {
                if (Resource.TransactionScope != value)
                {
                    Resource.TransactionScope = value;
                    DirtyNotifyOfPropertyChange(nameof(TransactionScope));
                }
            }
        }

        [DisplayName("Working Set")]
        public string? WorkingSet
        {
            get { return Resource.WorkingSet; }
            set
            {
                if (Resource.WorkingSet != value)
                {
                    Resource.WorkingSet = value;
                    DirtyNotifyOfPropertyChange(nameof(WorkingSet));
                }
            }
        }

        public OperationViewModel(galnelio.inflow.operation.Operation operation) : base(operation)
        {

        }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Move Up",
                ExecuteAction = MoveUp,
                CanExecuteAction = CanMoveUp
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Move Down",
                ExecuteAction = MoveDown,
                CanExecuteAction = CanMoveDown
            });
            // Remove is offered only when the parent allows it through CanRemoveChild, and then
            // drops this node from the parent's children.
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
        /// <summary>
        /// Without an ancestor that can reorder operations, both move checks return false and both
        /// moves do nothing.
        /// </summary>
        private bool CanMoveDown()
        {
            return this.GetAncestorViewModel<ICanMoveChild<OperationViewModel>>()?.CanMoveDown(this) ?? false;
        }
        private bool CanMoveUp()
        {
            return this.GetAncestorViewModel<ICanMoveChild<OperationViewModel>>()?.CanMoveUp(this) ?? false;
        }
        private void MoveUp()
        {
            this.GetAncestorViewModel<ICanMoveChild<OperationViewModel>>()?.MoveUp(this);
        }
        private void MoveDown()
        {
            this.GetAncestorViewModel<ICanMoveChild<OperationViewModel>>()?.MoveDown(this);
        }

        /// <summary>
        /// Accepts both the short label from the add prompt and a runtime type name, for example
        /// "Transform" or "TransformOperation". With an instance it casts and wraps that object,
        /// without one it wraps a new default instance, and an unmatched kind throws.
        /// </summary>
        public static OperationViewModel OnNewOperation(string operationType, galnelio.inflow.operation.Operation? operation = null)
        {
            switch (operationType)
            {
                case "Save":
                case nameof(SaveOperation):
                    // The cast throws if the instance passed is not of the named kind.
                    return new SaveOperationViewModel((SaveOperation?)operation ?? new SaveOperation());
                case "Delete":
                case nameof(DeleteOperation):
                    return new DeleteOperationViewModel((DeleteOperation?)operation ?? new DeleteOperation());
                case "Event":
                case nameof(EventOperation):
                    return new EventOperationViewModel((EventOperation?)operation ?? new EventOperation());
                case "Script":
                case nameof(ScriptOperation):
                    return new ScriptOperationViewModel((ScriptOperation?)operation ?? new ScriptOperation());
                case "Custom":
                case nameof(CustomOperation):
                    return new CustomOperationViewModel((CustomOperation?)operation ?? new CustomOperation());
                case "Transform":
                case nameof(TransformOperation):
                    return new TransformOperationViewModel((TransformOperation?)operation ?? new TransformOperation());
                default:
                    throw new Exception($"Unknown inflow operation {operationType}");
            }
        }
    }
}
