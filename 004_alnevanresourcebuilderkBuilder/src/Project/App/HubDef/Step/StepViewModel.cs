/*
 * Wraps a hub-definition Step resource as one node in the editor tree and the flow diagram. The
 * constructor adds two connector children, reads the diagram position from a "Flow_Properties"
 * container, and registers the tree menu. It then wraps each child list of the resource in a
 * collection view model and wraps any step actions that already exist. Each of the eight optional
 * action properties keeps the child list, the resource slot and its "Add" menu entry in step.
 * OnChildrenChanged clears the matching property when an action leaves Children, and a step or
 * descendant change triggers a refresh while the owning hub definition is open.
 */
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.BindingSourceDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.ItemAction;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.OnEvent;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef;
using alnevan.resourcebuilder.kBuilder.Shell;
using Telerik.Windows.Diagrams.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;

public class StepViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Step>, ICloneableViewModel, IProvideResourcesViewModel, IContainerItem, IHandle<ViewModelChangedEventMessage> {
    /// <summary>
    /// Built on first access to IContainerItem.Items and reused after that.
    /// </summary>
    private GroupNotifyCollection _items;
    /// <summary>
    /// Cached copy of the coordinates stored in Position, so the diagram can bind to a WPF Point;
    /// the Point setter writes it back.
    /// </summary>
    private System.Windows.Point _point;
    /// <summary>
    /// Backing fields for the eight optional step actions. Null means the step has no such action,
    /// and the matching "Add" menu entry is then enabled.
    /// </summary>
    private StepActionViewModel _copy;
    private StepActionViewModel _delete;
    private StepActionViewModel _edit;
    private StepActionViewModel _history;
    private StepActionViewModel _process;
    private StepActionViewModel _save;
    private StepActionViewModel _send;
    private StepActionViewModel _view;

    /// <summary>
    /// Set only through IsSelected, which also mirrors it into TreeIsSelected.
    /// </summary>
    private bool _isSelected;

    /// <summary>
    /// Wraps the "Flow_Properties" property container that GetPosition finds or creates, so
    /// coordinates are stored inside the Step resource itself.
    /// </summary>
    public Position Position { get; private set; }
    /// <summary>
    /// Writes both coordinates through to Position, so a move on the diagram is stored in the
    /// resource. It raises plain NotifyOfPropertyChange, not the DirtyNotifyOfPropertyChange used
    /// by the other setters here.
    /// </summary>
    public System.Windows.Point Point {
		get => _point;
		set {
			if (_point != value) {
				_point = value;

				Position.X(_point.X);
				Position.Y(_point.Y);

				NotifyOfPropertyChange(nameof(Point));
			}
		}
	}
    public InputConnectorViewModel Input { get; private set; }
    public CreateConnectorViewModel Create { get; private set; }

    /// <summary>
    /// The name is checked before anything changes, so an invalid value throws and leaves the
    /// resource and DisplayName untouched. A valid one updates both and marks the view model dirty.
    /// </summary>
    public override string Name {
        get => Resource.Name();
        set {
            if (Resource.Name() != value) {
                if (!ViewModel.Shell.ApplicationService.IsValidName(value)) {
                    throw new Exception("Invalid Name");
                }

                Resource.Name(value);

                DisplayName = value;

                DirtyNotifyOfPropertyChange(nameof(Name));
            }
        }
    }
    public string Label {
        get => Resource.Label();
        set {
            if (Resource.Label() != value) {
                Resource.Label(value);
                DirtyNotifyOfPropertyChange(nameof(Label));
            }
        }
    }

    /// <summary>
    /// Icon shown for this node in the tree.
    /// </summary>
    public override Uri IconSource => ImageSourceHelper.GetResource("Step.png");

    /// <summary>
    /// The DisplayName attribute sets the caption a property grid shows; the value lives only in
    /// the resource.
    /// </summary>
    [DisplayName("Disable Save New")]
    public bool DisableSaveNew {
        get => Resource.DisableSaveNew();
        set {
            if (Resource.DisableSaveNew() != value) {
                Resource.DisableSaveNew(value);
                DirtyNotifyOfPropertyChange(nameof(DisableSaveNew));
            }
        }
    }

    [DisplayName("Disable Save Copy")]
    public bool DisableSaveCopy {
        get => Resource.DisableSaveCopy();
        set {
            if (Resource.DisableSaveCopy() != value) {
                Resource.DisableSaveCopy(value);
                DirtyNotifyOfPropertyChange(nameof(DisableSaveCopy));
            }
        }
    }

    /// <summary>
    /// Every action setter follows this sequence. The old action leaves Children before _copy
    /// changes, so while the removal is reported, Copy still returns the old action and
    /// OnChildrenChanged can match it. A new action is added, the children are re-sorted, and it is
    /// selected in the tree unless the application is still opening. The resource slot then takes
    /// the action's resource, or null when clearing. Last, the "Copy" menu entry re-queries
    /// CanExecute. First throws when no entry has that name, which is why the constructor registers
    /// the menu before it assigns any action.
    /// </summary>
    public StepActionViewModel Copy {
        get => _copy;
        set {
            var old = _copy;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _copy = value;
                Resource.Copy(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Copy));
                TreeMenuItems.First(m => m?.Name == "Copy").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same add, remove and sync sequence as Copy, bound to the resource's Delete slot and the
    /// "Delete" menu entry.
    /// </summary>
    public StepActionViewModel Delete {
        get => _delete;
        set {
            var old = _delete;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _delete = value;
                Resource.Delete(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Delete));
                TreeMenuItems.First(m => m?.Name == "Delete").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the Edit slot and the "Edit" menu entry.
    /// </summary>
    public StepActionViewModel Edit {
        get => _edit;
        set {
            var old = _edit;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _edit = value;
                Resource.Edit(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Edit));
                TreeMenuItems.First(m => m?.Name == "Edit").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the History slot and the "History" menu entry.
    /// </summary>
    public StepActionViewModel History {
        get => _history;
        set {
            var old = _history;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _history = value;
                Resource.History(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(History));
                TreeMenuItems.First(m => m?.Name == "History").RequeryCanExecute();
			}
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the Process slot and the "Process" menu entry.
    /// </summary>
    public StepActionViewModel Process {
        get => _process;
        set {
            var old = _process;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _process = value;
                Resource.Process(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Process));
                TreeMenuItems.First(m => m?.Name == "Process").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the Save slot and the "Save" menu entry.
    /// </summary>
    public StepActionViewModel Save {
        get => _save;
        set {
            var old = _save;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _save = value;
                Resource.Save(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Save));
                TreeMenuItems.First(m => m?.Name == "Save").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the Send slot and the "Send" menu entry.
    /// </summary>
    public StepActionViewModel Send {
        get => _send;
        set {
            var old = _send;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _send = value;
                Resource.Send(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(Send));
                TreeMenuItems.First(m => m?.Name == "Send").RequeryCanExecute();
            }
        }
    }
    /// <summary>
    /// Same sequence as Copy, for the View slot and the "View" menu entry. This is separate from
    /// the Views collection below.
    /// </summary>
    public StepActionViewModel View {
        get => _view;
        set {
            var old = _view;
            if (old != value) {
                if (old is not null) {
                    Children.Remove(old);
                }

                if (value is not null) {
                    Children.Add(value);
                    Sort();
                    if (!ViewModel.Shell.ApplicationService.IsAppOpening) {
                        value.TreeIsSelected = true;
                    }
                }

                _view = value;
                Resource.View(value?.Resource);

                DirtyNotifyOfPropertyChange(nameof(View));
                TreeMenuItems.First(m => m?.Name == "View").RequeryCanExecute();
            }
        }
    }

    /// <summary>
    /// A step cannot be opened in its own document; it is edited inside its hub definition.
    /// </summary>
    public override bool CanOpen => false;

    [Browsable(false)]
    public IEnumerable<StepToDirectiveViewModel> StepTos => OnEvents.SelectMany(ev => ev.Directives.GetChildren<StepToDirectiveViewModel>());

    [Browsable(false)]
    public bool IsSelected {
        get => _isSelected;
        set {
            _isSelected = value;
            TreeIsSelected = value;
            NotifyOfPropertyChange(nameof(IsSelected));
        }
    }

    /// <summary>
    /// Names of this step's binding sources, sorted alphabetically.
    /// </summary>
    public IEnumerable<string> BindingSourceDefList => BindingSourceDefs.Select(b => b.Name).OrderBy(s => s);

    /// <summary>
    /// Union drops duplicates, so a name defined on both the hub and the step appears once. For
    /// example, hub events "Load" and "Save" plus step event "Save" give "Load", "Save".
    /// </summary>
    public IEnumerable<string> OnEventList => GetAncestorViewModel<HubDefViewModel>().OnEventList
        .Union(OnEvents.Select(o => o.Name))
        .OrderBy(s => s);

    /// <summary>
    /// Same merge as OnEventList, using the hub's map definitions and this step's MapDefs.
    /// </summary>
    public IEnumerable<string> MapDefList => GetAncestorViewModel<HubDefViewModel>().MapDefList
        .Union(MapDefs.Select(m => m.Name))
        .OrderBy(s => s);

    public IEnumerable<string> TaskDefList => TaskDefs.Select(v => v.Name).OrderBy(s => s);

    /// <summary>
    /// Exposes commands and on-events together as one grouped collection for the container view. It
    /// is created lazily, so it must not be read before the constructor has built Commands and
    /// OnEvents.
    /// </summary>
    IEnumerable IContainerItem.Items {
        get {
            _items ??= new GroupNotifyCollection(EventAggregator, Commands.Children, OnEvents.Children);
            return _items;
        }
    }

    public CollectionViewModel<BindingSourceDefViewModel> BindingSourceDefs { get; private set; }
    public CollectionViewModel<CommandViewModel> Commands { get; private set; }
    public CollectionViewModel<ItemActionViewModel> ItemActions { get; private set; }
    public CollectionViewModel<OnEventViewModel> OnEvents { get; private set; }
    public CollectionViewModel<TaskDefViewModel> TaskDefs { get; private set; }
    public CollectionViewModel<IResourceViewModel<MapDef>> MapDefs { get; private set; }
    public CollectionViewModel<StepViewViewModel> Views { get; private set; }

    /// <summary>
    /// Order matters here. The menu entries must exist before any action property is set, because
    /// each setter looks up its entry with First.
    /// </summary>
    public StepViewModel(alnevan.galnelio.hub.definition.Step step) : base(step) {
        // The create and input connectors are added as children first, before any resource-backed
        // child.
        Create = new CreateConnectorViewModel();
        Children.Add(Create);

        Input = new InputConnectorViewModel();
        Children.Add(Input);

        // This may add a "Flow_Properties" container to the resource when it has none, so building
        // the view model can change the resource.
        Position = GetPosition();
        _point = new System.Windows.Point(Position.X(), Position.Y());

        // Each "Add" entry is enabled only while its action is absent. The setters re-query
        // CanExecute so that the entry disables after an add and re-enables after a removal.
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Copy",
            Label = "Add Copy",
            CanExecuteAction = () => Copy is null,
            ExecuteAction = AddCopyAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Delete",
            Label = "Add Delete",
            CanExecuteAction = () => Delete is null,
            ExecuteAction = AddDeleteAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Edit",
            Label = "Add Edit",
            CanExecuteAction = () => Edit is null,
            ExecuteAction = AddEditAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "History",
            Label = "Add History",
            CanExecuteAction = () => History is null,
            ExecuteAction = AddHistoryAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Process",
            Label = "Add Process",
            CanExecuteAction = () => Process is null,
            ExecuteAction = AddProcessAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Save",
            Label = "Add Save",
            CanExecuteAction = () => Save is null,
            ExecuteAction = AddSaveAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Send",
            Label = "Add Send",
            CanExecuteAction = () => Send is null,
            ExecuteAction = AddSendAction
        });
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "View",
            Label = "Add View",
            CanExecuteAction = () => View is null,
            ExecuteAction = AddViewAction
        });
        // A null entry separates the action entries from Remove. The m?.Name lookups in the
        // setters step over it.
        TreeMenuItems.Add(null);
        // Removal is delegated to the parent, which decides whether this step may be removed and
        // removes it from its own children.
        TreeMenuItems.Add(new TreeItemMenuViewModel {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () => ParentViewModel.Children.Remove(this),
        });

        // Each collection view model wraps one list of the resource and uses the factory to wrap
        // each existing element.
        BindingSourceDefs = new ResourceCollectionViewModel<BindingSourceDefViewModel, alnevan.galnelio.hub.definition.BindingSourceDef>("BindingSourceDef.png",
            Resource.BindingSources(),
            b => new BindingSourceDefViewModel(b))
        {
            DisplayName = "Binding Sources"
        };
        BindingSourceDefs.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add Binding Source...",
            ExecuteAction = AddBindingSourceDef
        });
        Children.Add(BindingSourceDefs);

        // IsSortedCollection is false, so commands keep their stored order instead of being
        // sorted.
        Commands = new ResourceCollectionViewModel<CommandViewModel, alnevan.galnelio.hub.definition.Command>("Command.png",
            Resource.Commands(),
            c => new CommandViewModel(c))
        {
            DisplayName = "Commands",
            IsSortedCollection = false
        };
        Commands.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add Command...",
            ExecuteAction = AddCommand
        });
        Children.Add(Commands);

        // An existing action is wrapped and assigned through the property. That adds it to
        // Children and writes the same resource back into the Copy slot.
        if (Resource.Copy() is not null) {
            Copy = new StepActionViewModel(Resource.Copy()) {
                DisplayName = "Copy"
            };
        }
        if (Resource.Delete() is not null) {
            Delete = new StepActionViewModel(Resource.Delete()) {
                DisplayName = "Delete"
            };
        }
        if (Resource.Edit() is not null) {
            Edit = new StepActionViewModel(Resource.Edit()) {
                DisplayName = "Edit"
            };
        }
        if (Resource.History() is not null) {
            History = new StepActionViewModel(Resource.History()) {
                DisplayName = "History"
            };
        }

        // Item actions are built through ItemActionViewModel.OnNewItemAction rather than a
        // constructor, so the factory can choose the wrapper.
        ItemActions = new ResourceCollectionViewModel<ItemActionViewModel, alnevan.galnelio.hub.definition.ItemAction>("ItemAction.png",
            Resource.ItemActions(),
            i => ItemActionViewModel.OnNewItemAction(i))
        {
            DisplayName = "Item Actions"
        };
        ItemActions.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add Item Action...",
            ExecuteAction = AddItemAction
        });
        Children.Add(ItemActions);

        // Map definitions use the generic DynamicViewModel wrapper, exposed as
        // IResourceViewModel<MapDef>.
        MapDefs = new ResourceCollectionViewModel<IResourceViewModel<MapDef>, MapDef>("MapDef.png",
            Resource.MapDefs(),
            m => new DynamicViewModel<MapDef>(m))
        {
            DisplayName = "Map Definitions"
        };
        MapDefs.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add Map Definition...",
            ExecuteAction = AddMapDef
        });
        Children.Add(MapDefs);

        OnEvents = new ResourceCollectionViewModel<OnEventViewModel, alnevan.galnelio.hub.definition.OnEvent>("OnEvent.png",
            Resource.OnEvents(),
            o => new OnEventViewModel(o))
        {
            DisplayName = "On Events"
        };
        OnEvents.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add On Event...",
            ExecuteAction = AddOnEvent
        });
        Children.Add(OnEvents);

        // Process, Save and Send are wrapped after OnEvents is created, but before TaskDefs.
        if (Resource.Process() is not null) {
            Process = new StepActionViewModel(Resource.Process()) {
                DisplayName = "Process"
            };
        }
        if (Resource.Save() is not null) {
            Save = new StepActionViewModel(Resource.Save()) {
                DisplayName = "Save"
            };
        }
        if (Resource.Send() is not null) {
            Send = new StepActionViewModel(Resource.Send()) {
                DisplayName = "Send"
            };
        }

        TaskDefs = new ResourceCollectionViewModel<TaskDefViewModel, alnevan.galnelio.hub.definition.TaskDef>("TaskDef.png",
            Resource.TaskDefs(),
            t => new TaskDefViewModel(t))
        {
            DisplayName = "Task Definitions"
        };
        TaskDefs.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add Task Definition...",
            ExecuteAction = AddTaskDef
        });
        Children.Add(TaskDefs);

        if (Resource.View() is not null) {
            View = new StepActionViewModel(Resource.View()) {
                DisplayName = "View"
            };
        }

        // Step views are a collection of StepView resources, separate from the single View action.
        Views = new ResourceCollectionViewModel<StepViewViewModel, StepView>("StepView.png",
            Resource.Views(),
            v => new StepViewViewModel(v))
        {
            DisplayName = "Views"
        };
        Views.TreeMenuItems.Add(new TreeItemMenuViewModel {
            Label = "Add View...",
            ExecuteAction = AddView
        });
        Children.Add(Views);
    }

    /// <summary>
    /// Subscribing only while initialized limits ViewModelChangedEventMessage handling to that
    /// period; OnUninitializeViewModel unsubscribes to match.
    /// </summary>
    protected override void OnInitializeViewModel() {
        EventAggregator.Subscribe(this);
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel() {
        EventAggregator.Unsubscribe(this);
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// When an action leaves Children by another route, such as its own Remove command, this nulls
    /// the matching property, which clears the resource slot and re-enables the "Add" entry. Only
    /// Remove notifications are examined. The else-if chain matches each removed object to at most
    /// one property.
    /// </summary>
    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e) {
        if (e.Action == NotifyCollectionChangedAction.Remove) {
            foreach (var obj in e.OldItems) {
                if (obj == Copy) {
                    Copy = null;
                }
                else if (obj == Delete) {
                    Delete = null;
                }
                else if (obj == Edit) {
                    Edit = null;
                }
                else if (obj == History) {
                    History = null;
                }
                else if (obj == Process) {
                    Process = null;
                }
                else if (obj == Save) {
                    Save = null;
                }
                else if (obj == Send) {
                    Send = null;
                }
                else if (obj == View) {
                    View = null;
                }
            }
        }
        base.OnChildrenChanged(e);
    }

    /// <summary>
    /// Looks up the property container named "Flow_Properties" and creates and attaches one when it
    /// is missing, so Position always has backing storage in the resource.
    /// </summary>
    private Position GetPosition() {
        var resource = Resource;
        var pc = resource.Properties.FirstOrDefault(p => p.PropertyName == "Flow_Properties");
        if (pc is null) {
            pc = new(@"Flow_Properties");
            resource.Properties.Add(pc);
        }

        return new Position(pc);
    }

    /// <summary>
    /// ShowInput validates the name through IsValidName. A null or empty result is treated as
    /// cancelled and adds nothing.
    /// </summary>
    private void AddBindingSourceDef() {
        var name = ViewModel.Shell.ShowInput("New Binding Source", "Enter a name for the binding source:", "The name of the binding source is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name)) {
            BindingSourceDefs.Children.Add(new BindingSourceDefViewModel(new alnevan.galnelio.hub.definition.BindingSourceDef().Name(name)));
        }
    }

    /// <summary>
    /// Same prompt-and-add flow as AddBindingSourceDef, creating a Command resource that carries
    /// the entered name.
    /// </summary>
    public void AddCommand() {
        var name = ViewModel.Shell.ShowInput("New Command", "Enter a name for the command:", "The name of the command is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name)) {
            Commands.Children.Add(new CommandViewModel(new alnevan.galnelio.hub.definition.Command().Name(name)));
        }
    }

    /// <summary>
    /// Creates a fresh StepAction and assigns it through the Copy property, which adds it to the
    /// tree and to the resource.
    /// </summary>
    private void AddCopyAction() {
        Copy = new StepActionViewModel(new StepAction(@"Copy")) {
            DisplayName = "Copy"
        };
    }

    private void AddDeleteAction() {
        Delete = new StepActionViewModel(new StepAction(@"Delete")) {
            DisplayName = "Delete"
        };
    }

    private void AddEditAction() {
        Edit = new StepActionViewModel(new StepAction(@"Edit")) {
            DisplayName = "Edit"
        };
    }

    private void AddHistoryAction() {
        History = new StepActionViewModel(new StepAction(@"History")) {
            DisplayName = "History"
        };
    }

    /// <summary>
    /// Shows the registry's type picker. Only an accepted prompt creates an item action, through
    /// the chosen entry's Create with null arguments.
    /// </summary>
    private void AddItemAction() {
        var prompt = ResourceRegistry<ItemActionViewModel, alnevan.galnelio.hub.definition.ItemAction>.ShowPrompt(@"New Form", @"Form type:", @"The type of the form is required.");
        if (prompt.Accepted) {
            ItemActions.Children.Add(prompt.SelectedItem.Create(null, null));
        }
    }

    /// <summary>
    /// Adds an unnamed OnEvent at once, without a prompt.
    /// </summary>
    public void AddOnEvent() {
        OnEvents.Children.Add(new OnEventViewModel(new alnevan.galnelio.hub.definition.OnEvent()));
    }

    /// <summary>
    /// Same prompt-and-add flow, wrapping a new named MapDef in a DynamicViewModel.
    /// </summary>
    private void AddMapDef() {
        var name = ViewModel.Shell.ShowInput("New Map Definition", "Enter the name for the map definition:", "The name of the map definition is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name)) {
            MapDefs.Children.Add(new DynamicViewModel<MapDef>(new MapDef().Name(name)));
        }
    }

    private void AddProcessAction() {
        Process = new StepActionViewModel(new StepAction(@"Process")) {
            DisplayName = "Process"
        };
    }

    private void AddSaveAction() {
        Save = new StepActionViewModel(new StepAction(@"Save")) {
            DisplayName = "Save"
        };
    }

    private void AddSendAction() {
        Send = new StepActionViewModel(new StepAction(@"Send")) {
            DisplayName = "Send"
        };
    }

    /// <summary>
    /// Same prompt-and-add flow, creating a TaskDef that carries the entered name.
    /// </summary>
    private void AddTaskDef() {
        var name = ViewModel.Shell.ShowInput("New Task Definition", "Enter the name for the task definition:", "The name of the task definition is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
        if (!string.IsNullOrEmpty(name)) {
            TaskDefs.Children.Add(new TaskDefViewModel(new alnevan.galnelio.hub.definition.TaskDef().Name(name)));
        }
    }

    private void AddViewAction() {
        View = new StepActionViewModel(new StepAction(@"View")) {
            DisplayName = "View"
        };
    }

    /// <summary>
    /// Adds an empty StepView at once, without a prompt.
    /// </summary>
    private void AddView() {
        Views.Children.Add(new StepViewViewModel(new StepView()));
    }

    /// <summary>
    /// Builds a new Step from a clone of the resource's properties. The constructor then rebuilds
    /// every child view model from that copy.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent) => new StepViewModel(new alnevan.galnelio.hub.definition.Step(Resource.Properties.Clone()));

    /// <summary>
    /// Only OnEvent resources are supplied locally. For any other type rsrcs stays null, and the
    /// result comes from JoinAncestorProvidedResources alone.
    /// </summary>
    IEnumerable<TResource> IProvideResourcesViewModel.ProvideResources<TResource>() {
        IEnumerable<TResource> rsrcs = null;
        if (typeof(TResource) == typeof(alnevan.galnelio.hub.definition.OnEvent)) {
            rsrcs = OnEvents.GetChildren<TResource>();
        }
        return this.JoinAncestorProvidedResources(rsrcs);
    }

    /// <summary>
    /// Returns false for every item, so nothing can be added through the container interface.
    /// </summary>
    bool IContainerItem.AddItem(object item) => false;

	/// <summary>
	/// When the view model is initialized and the hub definition is not open, this returns true
	/// without removing anything. Otherwise it removes commands and on-events from their
	/// collections and returns false for any other item.
	/// </summary>
	bool IContainerItem.RemoveItem(object item) {
        if (IsViewModelInitialized && !GetAncestorViewModel<HubDefViewModel>().IsOpen) {
            return true;
		}

        if (item is CommandViewModel commandViewModel) {
            Commands.Children.Remove(commandViewModel);
        }
        else if (item is OnEventViewModel eventViewModel) {
            OnEvents.Children.Remove(eventViewModel);
        }
        else {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reacts to changes in this step or any of its descendants. The refresh runs only while the
    /// hub definition is open, and a missing hub ancestor counts as closed.
    /// </summary>
    Task IHandle<ViewModelChangedEventMessage>.HandleAsync(ViewModelChangedEventMessage message, CancellationToken cancellationToken) {
        if (message.ViewModel.GetThisOrAncestorViewModel<StepViewModel>() == this) {
            if (GetAncestorViewModel<HubDefViewModel>()?.IsOpen ?? false) {
                Refresh();
            }
        }
        return Task.CompletedTask;
    }
}
