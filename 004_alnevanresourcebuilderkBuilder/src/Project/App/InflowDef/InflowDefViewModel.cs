/*
 * Presents an inflow definition as an editable tree node whose property setters write straight
 * into the wrapped InflowDef resource and mark it dirty only when a value actually changes. The
 * constructor wraps the resource's operation list in a child collection node. That node's Add
 * Operation item prompts for a kind and builds the matching view model through
 * OperationViewModel.OnNewOperation. Remove is added at initialization and delegates to the parent
 * node, and entity definition names are gathered from the Transform operations in the collection.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation;
using alnevan.resourcebuilder.kBuilder.Shell;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef
{
    public class InflowDefViewModel : ResourceViewModel<alnevan.galnelio.inflow.InflowDef>, ICloneableViewModel, IProvideEntityDefsViewModel
    {
        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("InflowDef.png");
        public override bool CanOpen => false;

        /// <summary>
        /// An invalid name throws before anything changes, and an accepted name also becomes
        /// DisplayName so the tree label follows the resource.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;

                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }
        public string Description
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
        public InflowTransactionScope TransactionScope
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

        public CollectionViewModel<OperationViewModel> Operations { get; private set; }

        public InflowDefViewModel(alnevan.galnelio.inflow.InflowDef inflowDef) :
            base(inflowDef)
        {
            // Each stored operation is wrapped by passing its runtime type name, for example
            // "SaveOperation", to OnNewOperation together with the instance, so the existing
            // object is reused rather than replaced by a new one.
            Operations = new ResourceCollectionViewModel<OperationViewModel, galnelio.inflow.operation.Operation>(
                "Operation.png",
                Resource.Operations,
                o => OperationViewModel.OnNewOperation(o.GetType().Name, o))
            {
                // Sorting is off, leaving the order to the Move Up and Move Down items that each
                // operation adds to its own menu.
                DisplayName = "Operations",
                IsSortedCollection = false
            };

            Operations.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Operation",
                ExecuteAction = AddOperation
            });

            Children.Add(Operations);
        }

        protected override void OnInitializeViewModel()
        {
            // Removal is offered only when the parent agrees through CanRemoveChild, and then
            // takes this node out of the parent's children.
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

        private void AddOperation()
        {
            // The chosen label goes to OnNewOperation with no instance, so picking "Save" hits the
            // "Save" case and wraps a fresh SaveOperation; nothing is added unless the prompt was
            // accepted.
            var operationList = new PromptSelectionViewModel<string>([
                    "Custom",
                    "Delete",
                    "Event",
                    "Save",
                    "Transform"
                ]);

            Shell.ShowInput("New Operation", "Choose an operation:", "The name of the operation is required.", null, operationList);
            if (operationList.Accepted)
            {
                Operations.Children.Add(
                    OperationViewModel.OnNewOperation(operationList.SelectedItem));
            }
        }

        /// <summary>
        /// The parent argument is not used; the clone wraps a new InflowDef constructed from this
        /// node's resource.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new InflowDefViewModel(new galnelio.inflow.InflowDef(Resource));
        }
        IEnumerable<string> IProvideEntityDefsViewModel.ProvideEntityDefs()
        {
            foreach (var transformOperation in Operations.OfType<TransformOperationViewModel>())
                yield return transformOperation.EntityDef!;
        }
    }
}
