/*
 * Wraps a StepView resource for editing in a tree and an inspector. Each editable property reads
 * from the resource and writes back to it, and a real change marks the model dirty and raises a
 * notification. Initialization adds a Remove menu entry and subscribes to the event aggregator,
 * and uninitialization unsubscribes. The inspector's choices come from a fixed action list and
 * from the nearest HubDefViewModel ancestor.
 */
using Caliburn.Micro;
using System;
using System.Linq.Expressions;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System.Collections.Generic;
using alnevan.resourcebuilder.kBuilder.Properties;
using System.ComponentModel;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step
{
    public class StepViewViewModel : ResourceViewModel<StepView>, ICloneableViewModel
    {
        [Browsable(false)]
        public override string Name { get => null; set { } }
        public override Uri IconSource { get => ImageSourceHelper.GetResource("StepView.png"); }

        /// <summary>
        /// Each setter compares first, so assigning the current value neither dirties the model nor
        /// notifies.
        /// </summary>
        [Browsable(false)]
        public string Action { get => Resource.Action(); set { if (Resource.Action() != value) { Resource.Action(value); DirtyNotifyOfPropertyChange(nameof(Action)); } } }
        [Browsable(false)]
        public string Actors { get => Resource.Actors(); set { if (Resource.Actors() != value) { Resource.Actors(value); DirtyNotifyOfPropertyChange(nameof(Actors)); } } }
        /// <summary>
        /// Changing the view definition also renames the model, so the tree label follows the same
        /// value the constructor starts from.
        /// </summary>
        [Browsable(false), DisplayName("View Definition")]
        public string ViewDef { get => Resource.ViewDef(); set { if (Resource.ViewDef() != value) { Resource.ViewDef(value); DisplayName = value; DirtyNotifyOfPropertyChange(nameof(ViewDef)); } } }

        public override bool CanOpen { get => false; }

        [Browsable(false)]
        public long StepViewId { get => Resource.Id(); set { if (Resource.Id() != value) { Resource.Id(value); DirtyNotifyOfPropertyChange(nameof(StepViewId)); } } }

        [Browsable(false)]
        public IEnumerable<string> ActionList { get => new string[] { string.Empty, "Edit", "Preview" }; }

        public StepViewViewModel(StepView stepView) : base(stepView)
        {
            DisplayName = ViewDef;
        }

        protected override void OnInitializeViewModel() 
        {
            // Removal is allowed only when the parent's CanRemoveChild agrees, and it detaches
            // this model from the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            EventAggregator.Subscribe(this);

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            EventAggregator.Unsubscribe(this);

            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDefViewModel = GetAncestorViewModel<HubDefViewModel>(int.MaxValue);
            // The actor and view-definition editors bind to the hub ancestor's lists. The
            // view-definition list adds an empty entry, and Resources.Everyone is passed to the
            // actor checklist.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.Action, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => ActionList))
                .WithEditor(this, a => a.Actors, new CheckComboBoxEditorViewModel(hubDefViewModel, () => hubDefViewModel.ActorList, Resources.Everyone))
                .WithEditor(this, a => a.ViewDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDefViewModel, () => hubDefViewModel.ViewDefList).IncludeEmpty()));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Builds a fresh StepView from a clone of this resource's properties.
            return new StepViewViewModel(new StepView(Resource.Properties.Clone()));
        }
    }
}
