/*
 * Manages the step views for a node, tracking one selected StepViewViewModel and pushing each
 * non-null selection into the shell's inspector. While initialized, it is subscribed to the event
 * aggregator for inspector selection messages. IsDirty always reads false, so this view model
 * itself never reports unsaved changes.
 */
using Caliburn.Micro;
using System.Threading.Tasks;
using System.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.galnelio.hub.definition;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node.Properties
{
    public class ViewsViewModel : ViewModel, Caliburn.Micro.IHandle<InspectorSelectionChangedEventMessage>
    {
        private alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.StepViewViewModel _selectedItem;

        public override string Name { get => "Views"; set { } }
        public override bool IsDirty
        { 
            get => false; 
            set
            {
                base.IsDirty = value;
            } 
        }
        /// <summary>
        /// A new selection also refreshes CanRemove. Setting null leaves the shell's inspector
        /// showing whatever it had.
        /// </summary>
        public StepViewViewModel SelectedItem 
        { 
            get => _selectedItem; 
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    NotifyOfPropertyChange(nameof(SelectedItem));
                    NotifyOfPropertyChange(nameof(CanRemove));
                    if (value is not null)
                        Shell.InspectorSelectedViewModel = value;
                }
            }
        }

        public bool CanRemove => SelectedItem is not null;
        /// <summary>
        /// The subscription is paired with Unsubscribe in OnUninitializeViewModel, so messages
        /// arrive only between initialize and uninitialize.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            EventAggregator.Subscribe(this);
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            EventAggregator.Unsubscribe(this);
            base.OnUninitializeViewModel();
        }
        /// <summary>
        /// Creates a StepViewViewModel over a new default resource with its tree hidden and selects
        /// it, which also sends it to the inspector.
        /// </summary>
        public void Add()
        {
            SelectedItem = new StepViewViewModel(new ()) {  TreeIsVisible = false};
        }
        public void Remove()
        {
            Shell.InspectorSelectedViewModel = null;
        }
        Task Caliburn.Micro.IHandle<InspectorSelectionChangedEventMessage>.HandleAsync(InspectorSelectionChangedEventMessage message, CancellationToken cancellationToken)
        {
            var selected = message.Current;
            return Task.CompletedTask;
        }
    }
}
