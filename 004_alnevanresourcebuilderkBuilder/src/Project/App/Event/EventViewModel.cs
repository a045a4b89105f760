/*
 * Wraps a UI event resource as a tree node with two optional single-action slots, SourceAction and
 * EventCompleteAction, plus ordered TargetActions and Where collections. Each slot setter keeps
 * three things in step: the child in Children, the field, and the matching Resource property.
 * OnChildrenChanged runs the other way: when a slot's view model leaves Children by any route, the
 * slot is set to null, so the resource reference is cleared too. Menu entries are named, and a
 * slot setter looks up its entry by name to requery it. Those entries therefore have to exist
 * before any slot is assigned.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Event;

public class EventViewModel : ResourceViewModel<alnevan.galnelio.ui.Event>, Core.ICloneableViewModel
{
    public override string Name
    {
        get => Resource.Name;
        set
        {
            if (Resource.Name != value)
            {
                // Validation happens before any write, so a rejected name throws and leaves the
                // resource and display name as they were.
                if (!Core.ViewModel.Shell.ApplicationService.IsValidName(value))
                {
                    throw new Exception("Invalid Name");
                }
                Resource.Name = value;
                DisplayName = value;
                DirtyNotifyOfPropertyChange("Name");
            }
        }
    }
    private Action.ActionViewModel _sourceAction;
    private Action.ActionViewModel _eventCompleteAction;

    public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("Event.png");

    public override bool CanOpen => false;

    public Action.ActionViewModel SourceAction
    {
        get => _sourceAction;
        set
        {
            if (_sourceAction != value)
            {
                // Any previous action leaves the tree before the new one is added, so at most one
                // source action is a child at a time.
                if (_sourceAction != null) Children.Remove(_sourceAction);
                if (value != null) 
                {
                    Children.Add(value);
                    Sort();
                    // Auto-selection is skipped while the app is opening, so loading a project
                    // does not jump the tree selection to each restored action.
                    if (!Core.ViewModel.Shell.ApplicationService.IsAppOpening) value.TreeIsSelected = true;
                }
                _sourceAction = value;
                Resource.SourceAction = value?.Resource;
                DirtyNotifyOfPropertyChange("SourceAction");
                // The lookup uses m?.Name because TreeMenuItems holds a null entry. First throws
                // if no entry has this name, which is why the constructor adds the named entries
                // before it sets any slot.
                TreeMenuItems.First(m => m?.Name == "SourceAction").RequeryCanExecute();
            }
        }
    }
    public Action.ActionViewModel EventCompleteAction
    {
        get => _eventCompleteAction;
        set
        {
            if (_eventCompleteAction != value)
            {
                if (_eventCompleteAction != null) Children.Remove(_eventCompleteAction);
                if (value != null) 
                {
                    Children.Add(value);
                    Sort();
                    if (!Core.ViewModel.Shell.ApplicationService.IsAppOpening) value.TreeIsSelected = true;
                }
                _eventCompleteAction = value;
                Resource.EventCompleteAction = value?.Resource;
                // This mirrors SourceAction: remove the old child, add and select the new one,
                // then write Resource and requery the "EventCompleteAction" menu entry.
                DirtyNotifyOfPropertyChange("EventCompleteAction");
                TreeMenuItems.First(m => m?.Name == "EventCompleteAction").RequeryCanExecute();
            }
        }
    }
	public Core.CollectionViewModel<TargetAction.TargetActionViewModel> TargetActions { get; private set; }
	public Core.CollectionViewModel<Shared.Conditional.ConditionalViewModel> Where { get; private set; }
    
	public EventViewModel(alnevan.galnelio.ui.Event @event) : base(@event)
    {
		// These named entries must be added before the slot assignments below, because each slot
		// setter calls TreeMenuItems.First with the entry's name.
		TreeMenuItems.Add(new TreeItemMenuViewModel(){Name = "EventCompleteAction", Label = "Add Event Complete Action...", ExecuteAction = AddEventCompleteAction});
		TreeMenuItems.Add(new TreeItemMenuViewModel(){Name = "SourceAction", Label = "Add Source Action...", ExecuteAction = AddSourceAction});
		TreeMenuItems.Add(null);
		TreeMenuItems.Add(new TreeItemMenuViewModel(){Name = "Remove", Label = "Remove", CanExecuteAction = () => {return ParentViewModel.CanRemoveChild(this);}, ExecuteAction = () => { ParentViewModel.Children.Remove(this); }});
		// Existing actions from the loaded event are wrapped in view models and pushed through the
		// setters. That makes them children and assigns the same Resource objects back.
		if(@event.SourceAction != null)
		{
			SourceAction = new  Action.ActionViewModel(@event.SourceAction){DisplayName = "Source Action"};
		}
		if(@event.EventCompleteAction != null)
		{
			EventCompleteAction = new  Action.ActionViewModel(@event.EventCompleteAction){DisplayName = "Event Complete Action"};
		}
		// Target actions keep list order (IsSortedCollection = false), which the Move Up and Move
		// Down commands on each TargetActionViewModel depend on.
		TargetActions = new Core.ResourceCollectionViewModel<TargetAction.TargetActionViewModel, alnevan.galnelio.ui.action.TargetAction>("TargetAction.png", Resource.TargetActions, ta => new TargetAction.TargetActionViewModel(ta)) { DisplayName = "Target Actions", IsSortedCollection = false };
		TargetActions.TreeMenuItems.Add(new TreeItemMenuViewModel(){Label="Add Target Action...", ExecuteAction = AddTargetAction});
		Children.Add(TargetActions);
		Where = new Core.ResourceCollectionViewModel<Shared.Conditional.ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.Where, c => new Shared.Conditional.ConditionalViewModel(c)) { DisplayName = "Where", IsSortedCollection = false };
		Where.TreeMenuItems.Add(new TreeItemMenuViewModel(){Label="Add Where...", ExecuteAction = AddWhere});
		Children.Add(Where);
    }

    protected override void OnInitializeViewModel()
    {

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {

        base.OnUninitializeViewModel();
    }

    protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder();
    }
    
    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
        // Only removals matter here. If the removed child is the current source or completion
        // action, its slot is cleared so Resource no longer points at an action that is gone from
        // the tree.
        if (e.Action == NotifyCollectionChangedAction.Remove)
        {
            foreach (var c in e.OldItems)
            {
                // The else keeps a single removed item from clearing both slots.
                if (c == EventCompleteAction)
                {
                    EventCompleteAction = null;
                }
                else if (c == SourceAction)
                {
                    SourceAction = null;
                }
            }
        }
        base.OnChildrenChanged(e);
    }
            private void AddWhere()
        {
       	    // The typed name is checked with IsValidName; cancelling or entering nothing adds no
       	    // conditional.
       	    string name = Core.ViewModel.Shell.ShowInput("New Where", "Enter a name for the where:", "The name of the where is invalid.", 
        		    (n) => { return Core.ViewModel.Shell.ApplicationService.IsValidName(n); });
		    if(!string.IsNullOrEmpty(name))
		    {
       		    Where.Children.Add(new Shared.Conditional.ConditionalViewModel(new alnevan.galnelio.condition.Conditional(){ Name = name }));
			}
        }
        private void AddTargetAction()
        {
		    // Target actions are added unnamed; the new TargetActionViewModel gives itself an
		    // empty Action.
		    TargetActions.Children.Add(new TargetAction.TargetActionViewModel(new alnevan.galnelio.ui.action.TargetAction()));
        }
        private void AddSourceAction()
        {
	    	string name = Core.ViewModel.Shell.ShowInput("New Source Action", "Enter a name for the source action:", "The name of the source action is invalid.", 
		    	(n) => { return Core.ViewModel.Shell.ApplicationService.IsValidName(n); });
	    	if(!string.IsNullOrEmpty(name))
	    	{
		    	// These menu entries have no CanExecuteAction, so adding when a source action
		    	// already exists replaces it; the setter removes the old child first.
		    	SourceAction = new Action.ActionViewModel(new alnevan.galnelio.ui.action.Action(){ Name = name });
			}
        }
        private void AddEventCompleteAction()
        {
	    	string name = Core.ViewModel.Shell.ShowInput("New Event Complete Action", "Enter a name for the event complete action:", "The name of the event complete action is invalid.", 
		    	(n) => { return Core.ViewModel.Shell.ApplicationService.IsValidName(n); });
	    	if(!string.IsNullOrEmpty(name))
	    	{
		    	// As with the source action, this replaces any existing completion action.
		    	EventCompleteAction = new Action.ActionViewModel(new alnevan.galnelio.ui.action.Action(){ Name = name });
			}
        }
        Core.ViewModel Core.ICloneableViewModel.Clone(Core.ViewModel parent)
        {
        	// The event's copy constructor produces the new resource. The constructor above then
        	// rebuilds the action slots and collections from that copy.
        	return new EventViewModel(new alnevan.galnelio.ui.Event(this.Resource));
        }
}
