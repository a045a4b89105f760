/*
 * Wraps one target action as a tree node that holds a single Action child and can be reordered
 * within its parent's list. The constructor makes sure the resource has an Action, so every target
 * action starts with one. The "Add Action..." entry is enabled only after that child has been
 * removed. Removal from Children, caught in OnChildrenChanged, clears the slot and the resource's
 * Action together. The Move Up and Move Down checks read the owning event's TargetActions list,
 * while the moves change the parent collection's Children, so the two must stay in the same order.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.TargetAction;

public class TargetActionViewModel : ResourceViewModel<alnevan.galnelio.ui.action.TargetAction>
{
    /// <summary>
    /// Target actions have no name: the getter returns null, assignments are ignored, and the
    /// property stays out of the default reflected editors.
    /// </summary>
    [Browsable(false)]
    public override string Name
    {
        get => null;
        set { }
    }
    private Action.ActionViewModel _action;

    public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("TargetAction.png");

    public override bool CanOpen => false;

    public Action.ActionViewModel Action
    {
        get => _action;
        set
        {
            if (_action != value)
            {
                // The previous action is removed from the tree before the new one is added, so
                // Children holds at most one action.
                if (_action != null) Children.Remove(_action);
                if (value != null) 
                {
                    Children.Add(value);
                    Sort();
                    if (!Core.ViewModel.Shell.ApplicationService.IsAppOpening) value.TreeIsSelected = true;
                }
                _action = value;
                Resource.Action = value?.Resource;
                DirtyNotifyOfPropertyChange("Action");
                // This requeries the "Add Action..." entry, whose CanExecute is Action == null, so
                // it turns on or off as the slot empties or fills.
                TreeMenuItems.First(m => m?.Name == "Action").RequeryCanExecute();
            }
        }
    }

    public TargetActionViewModel(alnevan.galnelio.ui.action.TargetAction targetAction) : base(targetAction)
    {
        // The "Action" entry is added before Action is assigned below, because the setter calls
        // TreeMenuItems.First with that name and would throw without it.
        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Name = "Action",
            Label = "Add Action...",
            CanExecuteAction = () =>
            {
                return Action == null;
            },
            ExecuteAction = AddAction
        });
        // A missing Action is replaced with a blank one, so a new or loaded target action always
        // shows an Action child.
        if (Resource.Action == null)
        {
            Resource.Action = new alnevan.galnelio.ui.action.Action();
        }
        Action = new Action.ActionViewModel(targetAction.Action);
    }
    protected override void OnInitializeViewModel()
    {
        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Label = "Move Up",
            ExecuteAction = MoveUp,
            CanExecuteAction = CanMoveUp
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Label = "Move Down",
            ExecuteAction = MoveDown,
            CanExecuteAction = CanMoveDown
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel()
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () =>
            {
                return ParentViewModel.CanRemoveChild(this);
            },
            ExecuteAction = () =>
            {
                ParentViewModel.Children.Remove(this);
            }
        });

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
        if (e.Action == NotifyCollectionChangedAction.Remove)
        {
            foreach (var c in e.OldItems)
            {
                // Clearing the slot here sets Resource.Action to null and re-enables "Add
                // Action...".
                if (c == Action)
                {
                    Action = null;
                }
            }
        }
        base.OnChildrenChanged(e);
    }

    private void AddAction()
    {
        string name = Core.ViewModel.Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.",
            (n) => { return Core.ViewModel.Shell.ApplicationService.IsValidName(n); });
        if (!string.IsNullOrEmpty(name))
        {
            Action = new Action.ActionViewModel(new alnevan.galnelio.ui.action.Action()
            {
                Name = name
            });
        }
    }
    private bool CanMoveDown()
    {
        // The path goes two levels up, from the collection view model to the owning
        // EventViewModel, and uses the event resource's TargetActions list. For example, with
        // three target actions the last has index 2 = Count - 1, so Move Down is disabled.
        var children = GetParentViewModel<Core.CollectionViewModel<TargetActionViewModel>>().GetParentViewModel<Event.EventViewModel>().Resource.TargetActions;
        int index = children.IndexOf(Resource);
        if (index == children.Count - 1)
        {
            return false;
        }
        return true;
    }
    private bool CanMoveUp()
    {
        var children = GetParentViewModel<Core.CollectionViewModel<TargetActionViewModel>>().GetParentViewModel<Event.EventViewModel>().Resource.TargetActions;
        int index = children.IndexOf(Resource);
        // The first entry, index 0, cannot move up; every later index can.
        if (index == 0)
        {
            return false;
        }
        return true;
    }

    private void MoveUp()
    {
        var p = GetParentViewModel<Core.CollectionViewModel<TargetActionViewModel>>();
        var index = p.Children.IndexOf(this);
        // Move shifts this item one place toward the front of the parent's Children. The
        // collection is then expected to reorder the resource list to match, which is the order
        // that CanMoveUp and CanMoveDown read.
        p.Children.Move(index, index - 1);
    }
    private void MoveDown()
    {
        var p = GetParentViewModel<Core.CollectionViewModel<TargetActionViewModel>>();
        var index = p.Children.IndexOf(this);
        // Moving down relies on CanMoveDown having ruled out the last position, so index + 1 stays
        // inside the collection.
        p.Children.Move(index, index + 1);
    }
}
