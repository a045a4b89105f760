/*
 * Edits an event handler node of a hub definition: an event name plus an unsorted collection of
 * directive view models built over the resource's own directive list. Setting Event also sets
 * DisplayName, so the tree label follows the chosen event. EventList feeds the event combo box
 * from GetEventList. It collects fixed names by parent kind, app trigger events, iterate behaviour
 * events, and events named by directives elsewhere in the hub definition and under the parent. It
 * then drops empties and duplicates and sorts the rest. The event aggregator subscription is taken
 * on initialize and released on uninitialize. The IPopup entry opens a designer on the same
 * Directives collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using Caliburn.Micro;

using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.directive.approval;

using alnevan.resourcebuilder.kBuilder.Controls.Flow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Trigger;
using alnevan.resourcebuilder.kBuilder.Shell;

using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.OnEvent
{
    using OnEvent = alnevan.galnelio.hub.definition.OnEvent;
    using Directive = alnevan.galnelio.hub.definition.directive.Directive;

    public class OnEventViewModel : ResourceViewModel<OnEvent>, ICloneableViewModel, IPopup
    {
        #region Properties

        [Browsable(false)]
        public override string Name { get => null; set { } }

        public override Uri IconSource { get => ImageSourceHelper.GetResource("OnEvent.png"); }

        [Browsable(false)]
        public string Event
        {
            get => Resource.Event();
            set
            {
                if (Resource.Event() != value)
                {
                    Resource.Event(value);
                    // The constructor sets DisplayName once from the stored event. This keeps it
                    // in step after later edits.
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(nameof(Event));
                }
            }
        }

        public override bool CanOpen => false;

        public CollectionViewModel<IResourceViewModel<Directive>> Directives { get; private set; }

        #endregion

        #region Constructors

        public OnEventViewModel(OnEvent onEvent)
            : base(onEvent)
        {
            this.DisplayName = this.Event;

            // The factory lambda turns each existing Directive into its view model through
            // DirectiveViewModel.OnNewDirective. IsSortedCollection false keeps directives in
            // their stored order.
            Directives = new ResourceCollectionViewModel<IResourceViewModel<Directive>, Directive>(
                "Directive.png",
                Resource.Directives(),
                d => DirectiveViewModel.OnNewDirective(d))
            {
                DisplayName = "Directives",
                IsSortedCollection = false
            };
            Directives.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Directive...",
                ExecuteAction = AddDirective
            });
            Children.Add(Directives);
        }

        #endregion

        #region ViewModel members

        protected override void OnInitializeViewModel()
        {
            // Paired with the Unsubscribe in OnUninitializeViewModel, so a node that has been torn
            // down stops receiving aggregator messages.
            EventAggregator.Subscribe(this);

            // Both lambdas read ParentViewModel only when the menu runs, so they act on whichever
            // parent holds this node at that moment.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this),
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            EventAggregator.Unsubscribe(this);

            base.OnUninitializeViewModel();
        }

        public IEnumerable<string> EventList
        {
            get
            {
                // Names are gathered relative to the grandparent view model, which GetEventList
                // matches against step, task definition and hub definition types. Example: a raw
                // sequence "OnEnter", "", "Done", "OnEnter" becomes "Done", "OnEnter".
                return GetEventList(ParentViewModel.ParentViewModel)
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Distinct()
                    .OrderBy(s => s);
            }
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor<OnEventViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this,
                        a => a.Event,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => EventList)));
        }

        #endregion

        #region Member functions

        private void AddDirective()
        {
            // Offers every directive type in the registry, ordered by display name, and shows that
            // display name in the list.
            var pvm = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<IResourceViewModel<Directive>, Directive>.GetTypes()
                    .OrderBy(vmi => vmi.DisplayName))
            {
                DisplayMemberPath = nameof(IViewModelInfo.DisplayName)
            };
            Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, pvm);

            // Nothing is added unless the prompt is accepted. The selected type's Create builds
            // the directive view model that joins Directives.
            if (pvm.Accepted)
            {
                var neViewModel = pvm.SelectedItem.Create();
                Directives.Children.Add(neViewModel);
            }
        }

        #endregion

        #region Support

        /// <summary>
        /// A lazy iterator that may yield empty or repeated names; EventList filters them. The
        /// three parent checks are exclusive, and any other parent kind gets no fixed names. For a
        /// TaskDefViewModel, "OnOpen" and "OnClose" come first.
        /// </summary>
        public static IEnumerable<string> GetEventList(IViewModel parent)
        {
            if (parent is StepViewModel)
            {
                yield return "OnEnter";
                yield return "OnExit";
            }
            else if (parent is TaskDefViewModel)
            {
                yield return "OnOpen";
                yield return "OnClose";
            }
            else if (parent is HubDefViewModel)
            {
                yield return "OnImport";
            }

            // get the triggers available from the HubDefs of the app
            var hubDef = parent.GetThisOrAncestorViewModel<HubDefViewModel>();
            // When parent is itself a HubDefViewModel, hubDef is parent. With no hub definition
            // found, the trigger and hub-wide scans are skipped, and only the parent's own
            // descendants are searched.
            var projectViewModel = hubDef?.GetAncestorViewModel<AppViewModel>();
            if (projectViewModel?.Triggers != null)
            {
                // Triggers with an empty event are skipped here; other sources are left for
                // EventList to filter.
                foreach (var trigger in projectViewModel.Triggers.Where(t => !string.IsNullOrEmpty(t.Event)))
                {
                    yield return trigger.Event;
                }
            }

            if (hubDef != null)
            {
                // pick up Iterate behavior elements
                foreach (var iterateActivity in hubDef.Activities.GetDescendants<IterateItemBehaviorViewModel>())
                {
                    yield return iterateActivity.Event;
                }

                // Pick up events defined by other OnEvent elements
                foreach (var onEventVm in hubDef.OnEvents)
                {
                    // Every OnEvent of the hub definition is scanned, so names raised by
                    // directives in any handler, including this one, become choices.
                    foreach (var s in GetEventListFromParent(onEventVm))
                    {
                        yield return s;
                    }
                }
            }

            // pick up events defined by other events in this element
            foreach (var s in GetEventListFromParent(parent))
            {
                // Catches directive events under the parent that the hub-wide OnEvent scan does
                // not reach.
                yield return s;
            }
        }

        private static IEnumerable<string> GetEventListFromParent(IViewModel parent)
        {
            // Each descendant yields from the first type test it matches only, so the order of
            // these checks decides a view model that fits several. An approve directive yields two
            // names: approved and rejected.
            foreach (var vm in parent.GetDescendants<ViewModel>())
            {
                if (vm is EventDirectiveViewModel directiveVm)
                {
                    yield return directiveVm.Name;
                }
                else if (vm is IResourceViewModel<MessageEventDirective> messageEventVM)
                {
                    yield return messageEventVM.Resource.Event();
                }
                else if (vm is IResourceViewModel<RegisterAccountDirective> registerAccountDirectiveVm)
                {
                    yield return registerAccountDirectiveVm.Resource.CompleteEvent();
                }
                else if (vm is IResourceViewModel<ItemsEventDirective> itemsEventVm)
                {
                    yield return itemsEventVm.Resource.Event();
                }
                else if (vm is IResourceViewModel<TransportEventDirective> transportEventVm)
                {
                    yield return transportEventVm.Resource.Event();
                }
                else if (vm is IResourceViewModel<ApproveDirective> approveDirective)
                {
                    yield return approveDirective.Resource.ApprovedEvent();
                    yield return approveDirective.Resource.RejectedEvent();
                }
                else if (vm is ApprovalCompletedViewModel approvaleHandler)
                {
                    yield return approvaleHandler.Event;
                }
                else if (vm is IResourceViewModel<ConfirmDirective> confirmDomainVm)
                {
                    yield return confirmDomainVm.Resource.ContinueEvent();
                }
            }
        }

        #endregion

        #region ICloneableViewModel

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Builds a new resource from Properties.Clone() and wraps it in a new view model. The
            // parent argument is not used.
            return new OnEventViewModel(new OnEvent(Resource.Properties.Clone()));
        }

        #endregion
        #region IPopup

        void IPopup.Open()
        {
            // open the pallette in the popup
            var popup = new DirectivesDesignerViewModel(Directives);
            // The designer is given this node's own Directives instance, so changes made in the
            // popup land in this handler's directive list.
            this.GetAncestorViewModel<HubDefViewModel>().OpenPopup(popup);
        }

        #endregion
    }
}
