/*
 * Base for approval document view models, managing one optional Condition child. The Condition
 * setter keeps four things in step: the tree child list, the resource's condition, dirty state and
 * the "Add Condition..." menu item. The constructor adds the menu items and then rebuilds a
 * condition view model from the resource if it has one. When the condition child is removed from
 * the tree, OnChildrenChanged clears the property. Concrete subclasses are produced through
 * ResourceRegistry in OnNewApprovalDocument.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.approval;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval.Document
{
    using Condition = alnevan.galnelio.hub.condition.Condition;

    public abstract class ApprovalDocumentViewModel : ResourceViewModel<ApprovalDocument>
    {
        #region Fields

        private IResourceViewModel<Condition> _condition;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Base documents have no name: the getter returns null, the setter ignores input and the
        /// property is hidden from the inspector.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("ApprovalDocument.png");

        public override bool CanOpen => false;

        /// <summary>
        /// On change, the old condition leaves Children, and the new one is added, sorted in and
        /// selected unless the app is still opening. The value, possibly null, is then written to
        /// the resource, marked dirty, and the "Condition" menu item re-checks CanExecute so Add
        /// Condition is enabled only while no condition exists.
        /// </summary>
        public IResourceViewModel<Condition> Condition
        {
            get => _condition;
            set
            {
                if (_condition != value)
                {
                    if (_condition != null)
                    {
                        Children.Remove(_condition);
                    }
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }
                    _condition = value;
                    Resource.Condition(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Condition));
                    TreeMenuItems.First(m => m?.Name == nameof(Condition)).RequeryCanExecute();
                }
            }
        }

        #endregion Properties

        #region Constructors

        public ApprovalDocumentViewModel(ApprovalDocument approvalDocument) : base(approvalDocument)
        {
            TreeMenuItems.Add(new()
            {
                Name = nameof(Condition),
                Label = "Add Condition...",
                CanExecuteAction = () => Condition is null,
                ExecuteAction = AddCondition
            });
            // The null entry lies between the two commands; the lookup in the Condition setter
            // uses m?.Name so it skips it.
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // ResourceRegistry.Create can return null here, in which case Condition stays null and
            // the setter makes no change.
            if (Resource.Condition() is not null)
            {
                var condition = ResourceRegistry<IResourceViewModel<Condition>, Condition>.Create(Resource.Condition());
                if (condition is not null)
                {
                    condition.DisplayName = nameof(Condition);
                }
                Condition = condition;
            }
        }

        #endregion Constructors

        #region Methods
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Only Remove actions are inspected: if the removed child is the current condition,
        /// clearing the property also clears the resource condition and re-enables Add Condition.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var child in e.OldItems)
                {
                    if (child == Condition)
                    {
                        Condition = null;
                    }
                }
            }
            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// Cancelling the prompt changes nothing; otherwise the chosen type is created, cast to a
        /// condition view model, named "Condition" and installed through the setter.
        /// </summary>
        private void AddCondition()
        {
            var conditionType = new ConditionPromptViewModel(this);
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, conditionType);

            if (conditionType.Accepted)
            {
                var condition = (IResourceViewModel<Condition>)conditionType.SelectedType.Create();
                condition.DisplayName = nameof(Condition);
                Condition = condition;
            }
        }

        public static ApprovalDocumentViewModel OnNewApprovalDocument(ApprovalDocument approvalDocument = null)
        {
            return ResourceRegistry<ApprovalDocumentViewModel, ApprovalDocument>.Create(approvalDocument);
        }

        #endregion Methods
    }
}
