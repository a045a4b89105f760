/*
 * Edits a single task definition resource in a tree-based designer. Its scalar settings are
 * exposed as properties that write through to the wrapped model and mark the node dirty. The
 * constructor builds one child collection node per list in the model, plus optional History and
 * Save nodes. Tree menu items call the Add methods, which prompt where a name is needed and append
 * new view models to those collections. The History and Save setters keep the Children list, the
 * model and the menu enablement in step, and OnChildrenChanged routes removals of those two nodes
 * back through the same setters.
 */
using Caliburn.Micro;
namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef
{
    using Converters;
    using Core;
    using Core.Dynamic;
    using Inspectors;
    using alnevan.galnelio.hub.definition;
    using alnevan.galnelio.hub.definition.assignment;
    using alnevan.galnelio.hub.definition.mapping;
    using alnevan.galnelio.property;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PortableView;
    using Step;
    using Command;
    using OnEvent;

    /// <summary>
    /// Wraps one TaskDef model. Nested task definitions are TaskDefViewModel instances too, so the
    /// tree can repeat to any depth, each level building its own subtree in its constructor.
    /// </summary>
    public class TaskDefViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.TaskDef>,
        ICloneableViewModel, IProvideResourcesViewModel
    {
        /// <summary>
        /// Tree node for the optional History action, or null when there is none; only the History
        /// setter writes it, together with the model's History value.
        /// </summary>
        private IResourceViewModel<StepAction> _history;
        /// <summary>
        /// Same role as _history, but for the Save action; only the Save setter writes it.
        /// </summary>
        private IResourceViewModel<StepAction> _save;

        public override string Name
        {
            // An unchanged value is a no-op. Otherwise the name must pass IsValidName or a plain
            // Exception is thrown before anything changes, so name and DisplayName stay in step.
            set
            {
                if (Resource.Name() != value)
                {
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name(value);
                    // Copied to DisplayName so the tree label matches the model's name.
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }

            get
            {
                return Resource.Name();
            }
        }

        public override System.Uri IconSource
        {
            get
            {
                return Helpers.ImageSourceHelper.GetResource("TaskDef.png");
            }
        }

        public override bool CanOpen
        {
            get
            {
                // Fixed at false whatever the resource holds.
                return false;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this out of reflection-based property lists. It gets its own
        /// combo-box editor in CreateInspectableObjectBuilder, as do Label, MapDef and ViewDef, the
        /// other hidden properties.
        /// </summary>
        [System.ComponentModel.DisplayName("Entity Definition")]
        [System.ComponentModel.Browsable(false)]
        public string EntityDef
        {
            set
            {
                // The inequality check stops re-assigning the same string from marking the
                // resource dirty. Every setter below follows this compare, write, notify pattern.
                if (Resource.EntityDef() != value)
                {
                    Resource.EntityDef(value);

                    DirtyNotifyOfPropertyChange(nameof(EntityDef));
                }
            }

            get
            {
                return Resource.EntityDef();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);

                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }

            get
            {
                return Resource.Label();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Map Definition")]
        public string MapDef
        {
            set
            {
                if (Resource.MapDef() != value)
                {
                    Resource.MapDef(value);

                    DirtyNotifyOfPropertyChange(nameof(MapDef));
                }
            }

            get
            {
                return Resource.MapDef();
            }
        }

        /// <summary>
        /// Left browsable and given no custom editor in CreateInspectableObjectBuilder.
        /// </summary>
        [System.ComponentModel.DisplayName("Reassign Disabled")]
        public bool ReassignDisabled
        {
            set
            {
                if (Resource.ReassignDisabled() != value)
                {
                    Resource.ReassignDisabled(value);

                    DirtyNotifyOfPropertyChange(nameof(ReassignDisabled));
                }
            }

            get
            {
                return Resource.ReassignDisabled();
            }
        }

        /// <summary>
        /// Left browsable, like ReassignDisabled.
        /// </summary>
        [System.ComponentModel.DisplayName("Share Task")]
        [System.ComponentModel.Description("Ensures only one workflow entity gets created and shared.")]
        public bool ShareTask
        {
            set
            {
                if (Resource.ShareTask() != value)
                {
                    Resource.ShareTask(value);

                    DirtyNotifyOfPropertyChange(nameof(ShareTask));
                }
            }

            get
            {
                return Resource.ShareTask();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("View Definition")]
        public string ViewDef
        {
            set
            {
                if (Resource.ViewDef() != value)
                {
                    Resource.ViewDef(value);

                    DirtyNotifyOfPropertyChange(nameof(ViewDef));
                }
            }

            get
            {
                return Resource.ViewDef();
            }
        }

        /// <summary>
        /// Merges the enclosing step's event names with this task's own OnEvent names. Union drops
        /// duplicates and OrderBy sorts, so step {"B","A"} plus local {"A","C"} yields A, B, C. The
        /// query is built afresh on every get.
        /// </summary>
        public IEnumerable<string> OnEventList
        {
            get
            {
                return GetAncestorViewModel<StepViewModel>().OnEventList.Union(OnEvents.Select(o => o.Name)).OrderBy(s => s);
            }
        }

        /// <summary>
        /// Same merge as OnEventList, over map definition names; it feeds the MapDef combo box, so
        /// local map defs are offered alongside inherited ones.
        /// </summary>
        public IEnumerable<string> MapDefList
        {
            get
            {
                return GetAncestorViewModel<StepViewModel>().MapDefList.Union(MapDefs.Select(m => m.Name)).OrderBy(s => s);
            }
        }

        /// <summary>
        /// Each collection property is assigned once in the constructor and never replaced, hence
        /// the private setters.
        /// </summary>
        public CollectionViewModel<CommandViewModel> Commands
        {
            get;
            private set;
        }

        public CollectionViewModel<IResourceViewModel<Assignment>> Assignments
        {
            get;
            private set;
        }

        public CollectionViewModel<IResourceViewModel<Mapping>> Mappings
        {
            get;
            private set;
        }

        public CollectionViewModel<MessageViewModel> Messages
        {
            get;
            private set;
        }

        public CollectionViewModel<PortableViewViewModel> PortableViews
        {
            get;
            private set;
        }

        public CollectionViewModel<OnEventViewModel> OnEvents
        {
            get;
            private set;
        }

        public CollectionViewModel<TaskDefViewModel> TaskDefs
        {
            get;
            private set;
        }

        public CollectionViewModel<IResourceViewModel<MapDef>> MapDefs
        {
            get;
            private set;
        }

        public IResourceViewModel<StepAction> History
        {
            // Swaps the History node in the tree, the model and the menu state together; setting
            // null removes the node and clears the model's History.
            set
            {
                if (_history != value)
                {
                    if (_history != null)
                    {
                        // The previous node is taken out of the tree before the new one is added,
                        // so at most one History node is among the children.
                        Children.Remove(_history);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        // Sort places the new node among the collection nodes, which the
                        // constructor added in a fixed order.
                        Sort();

                        // Selection is skipped while the application is opening, so loading a
                        // project with a History does not move the tree selection.
                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _history = value;
                    // A null value passes null to the model, clearing its History.
                    Resource.History(value?.Resource);

                    DirtyNotifyOfPropertyChange(nameof(History));

                    // Requeries the "History" menu item so "Add History" enables only while
                    // History is null. First throws if that item is missing, which is why the
                    // constructor adds the menu items before it can set History.
                    TreeMenuItems.First(m => m?.Name == "History").RequeryCanExecute();
                }
            }

            get
            {
                return _history;
            }
        }

        public IResourceViewModel<StepAction> Save
        {
            // Mirrors the History setter for the Save action, with its own field, model value and
            // "Save" menu item.
            set
            {
                if (_save != value)
                {
                    if (_save != null)
                    {
                        Children.Remove(_save);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _save = value;
                    Resource.Save(value?.Resource);

                    DirtyNotifyOfPropertyChange(nameof(Save));

                    // Like the History case, this depends on the "Save" menu item already
                    // existing.
                    TreeMenuItems.First(m => m?.Name == "Save").RequeryCanExecute();
                }
            }

            get
            {
                return _save;
            }
        }

        public TaskDefViewModel(alnevan.galnelio.hub.definition.TaskDef taskDef) : base(taskDef)
        {
            // Both menu items must be added before the History and Save blocks below, because
            // those setters look the items up by Name.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "History",
                Label = "Add History",
                CanExecuteAction = () => History == null,
                ExecuteAction = AddHistory
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Save",
                Label = "Add Save",
                CanExecuteAction = () => Save == null,
                ExecuteAction = AddSave
            });

            // Assignments

            Assignments = new ResourceCollectionViewModel<IResourceViewModel<Assignment>, Assignment>(
                "Assignment.png",
                Resource.Assignments(),
                a => ResourceRegistry<IResourceViewModel<Assignment>, Assignment>.Create(a))
            {
                DisplayName = "Assignments"
            };

            // "Add Assignment..." lets the user choose among registered assignment types rather
            // than typing a name.
            Assignments.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Assignment...",
                ExecuteAction = AddAssignment
            });

            Children.Add(Assignments);

            // Commands

            Commands = new ResourceCollectionViewModel<CommandViewModel, alnevan.galnelio.hub.definition.Command>(
                "Command.png",
                Resource.Commands(),
                c => new CommandViewModel(c))
            {
                DisplayName = "Commands"
            };

            Commands.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Command...",
                ExecuteAction = AddCommand
            });

            Children.Add(Commands);

            // History

            if (Resource.History() != null)
            {
                // Wrapped only when the loaded model already has a History; assigning through the
                // setter adds the node to Children and stores the same resource back.
                History = new DynamicViewModel<StepAction>(Resource.History())
                {
                    DisplayName = "History"
                };
            }

            // MapDefs

            MapDefs = new ResourceCollectionViewModel<IResourceViewModel<MapDef>, MapDef>(
                "MapDef.png",
                Resource.MapDefs(),
                m => new DynamicViewModel<MapDef>(m))
            {
                DisplayName = "Map Definitions"
            };

            MapDefs.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Map Definition...",
                ExecuteAction = AddMapDef
            });

            // Map definitions added here also show up in MapDefList, and through it in this task's
            // MapDef editor.
            Children.Add(MapDefs);

            // Mappings

            Mappings = new ResourceCollectionViewModel<IResourceViewModel<Mapping>, Mapping>(
                "Mapping.png",
                Resource.Mappings(),
                m => new DynamicViewModel<Mapping>(m))
            {
                DisplayName = "Mappings"
            };

            Mappings.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Mapping",
                ExecuteAction = AddMapping
            });

            Children.Add(Mappings);

            // Messages

            Messages = new ResourceCollectionViewModel<MessageViewModel, Message>(
                "Message.png",
                Resource.Messages(),
                m => new MessageViewModel(m))
            {
                DisplayName = "Messages"
            };

            Messages.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Message",
                ExecuteAction = AddMessage
            });

            Children.Add(Messages);

            // OnEvents

            OnEvents = new ResourceCollectionViewModel<OnEventViewModel, alnevan.galnelio.hub.definition.OnEvent>(
                "OnEvent.png",
                Resource.OnEvents(),
                o => new OnEventViewModel(o))
            {
                DisplayName = "On Events"
            };

            OnEvents.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add On Event...",
                ExecuteAction = AddOnEvent
            });

            // OnEvents also feeds OnEventList and ProvideResources, so event names defined here
            // are visible to consumers of both.
            Children.Add(OnEvents);

            // PortableViews

            PortableViews = new ResourceCollectionViewModel<PortableViewViewModel, alnevan.galnelio.hub.definition.PortableView>(
                "PortableView.png",
                Resource.PortableViews(),
                p => new PortableViewViewModel(p))
            {
                DisplayName = "Portable Views"
            };

            PortableViews.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Portable View...",
                ExecuteAction = AddPortableView
            });

            Children.Add(PortableViews);

            // Save

            if (Resource.Save() != null)
            {
                // As with History, a Save node is created only if the model already holds one.
                Save = new DynamicViewModel<StepAction>(Resource.Save())
                {
                    DisplayName = "Save"
                };
            }

            // TaskDefs

            TaskDefs = new ResourceCollectionViewModel<TaskDefViewModel, alnevan.galnelio.hub.definition.TaskDef>(
                "TaskDef.png",
                Resource.TaskDefs(),
                t => new TaskDefViewModel(t))
            {
                DisplayName = "Task Definitions"
            };

            // Each nested task definition gets the full set of menus and collections through its
            // own constructor.
            TaskDefs.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Task Definition...",
                ExecuteAction = AddTaskDef
            });

            Children.Add(TaskDefs);
        }

        /// <summary>
        /// The Remove item calls ParentViewModel when it runs, so it relies on the parent's
        /// CanRemoveChild rule and removes this node from the parent's Children.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // Subscribes to the event aggregator; OnUninitializeViewModel undoes this.
            EventAggregator.Subscribe(this);
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            EventAggregator.Unsubscribe(this);
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // ViewDef choices come from the enclosing HubDefViewModel, so this node needs that
            // ancestor when the inspector is built.
            var hubDef = GetAncestorViewModel<HubDefViewModel>();

            // Adds editors for the four non-browsable properties. EntityDef and Label lists come
            // from App, MapDef from this node's merged MapDefList, and ViewDef from the hub
            // definition. IncludeEmpty is applied to the three combo boxes but not the label
            // editor, whose add callback assigns the new label to Label.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                    .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter()))
                    .WithEditor(this, a => a.MapDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => MapDefList).IncludeEmpty())
                    .WithEditor(this, a => a.ViewDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.ViewDefList).IncludeEmpty()));
        }

        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Remove actions are inspected. Items are matched by reference against the
            // current History and Save nodes, so removing either node through the tree also clears
            // the model value and re-enables its Add menu item.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var oldItem in e.OldItems)
                {
                    if (oldItem == History)
                    {
                        History = null;
                    }
                    else if (oldItem == Save)
                    {
                        Save = null;
                    }
                }
            }

            // The base handler runs after History or Save has been cleared.
            base.OnChildrenChanged(e);
        }

        private void AddCommand()
        {
            // ShowInput checks the name with the same IsValidName rule the Name setter uses.
            var commandName = ViewModel.Shell.ShowInput("New Command", "Enter a name for the command:", "The name of the command is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            // A null or empty reply adds nothing.
            if (!string.IsNullOrEmpty(commandName))
            {
                Commands.Children.Add(new CommandViewModel(new alnevan.galnelio.hub.definition.Command().Name(commandName)));
            }
        }

        private void AddAssignment()
        {
            // Offers the assignment types known to ResourceRegistry; the chosen entry builds the
            // matching view model.
            var promptReply = ResourceRegistry<IResourceViewModel<Assignment>, Assignment>.ShowPrompt(
                "New Assignment",
                "Select a new assignment:",
                "The assignment type is required.");

            // Without acceptance nothing is created.
            if (promptReply.Accepted)
            {
                var assignment = promptReply.SelectedItem.Create();
                Assignments.Children.Add(assignment);
            }
        }

        private void AddHistory()
        {
            // The setter adds the node to the tree, stores the resource in the model, selects the
            // node and disables "Add History".
            History = new DynamicViewModel<StepAction>(new alnevan.galnelio.hub.definition.StepAction("History")) { DisplayName = "History" };
        }

        private void AddSave()
        {
            // Same as AddHistory, for the Save action and its menu item.
            Save = new DynamicViewModel<StepAction>(new alnevan.galnelio.hub.definition.StepAction("Save")) { DisplayName = "Save" };
        }

        private void AddMapping()
        {
            // Mappings get no name prompt and start from a default Mapping.
            Mappings.Children.Add(new DynamicViewModel<Mapping>(new Mapping()));
        }

        private void AddMessage()
        {
            var messageName = ViewModel.Shell.ShowInput("New Message", "Enter a name for the message:", "The name of the message is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(messageName))
            {
                // Message().Name returns a value that is passed straight into the constructor, so
                // the name is set before the view model wraps it.
                Messages.Children.Add(new MessageViewModel(new Message().Name(messageName)));
            }
        }

        private void AddPortableView()
        {
            var portableViewName = ViewModel.Shell.ShowInput("New Portable View", "Enter a name for the portable view:", "The name of the portable view is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(portableViewName))
            {
                PortableViews.Children.Add(new PortableViewViewModel(new alnevan.galnelio.hub.definition.PortableView().Name(portableViewName)));
            }
        }

        private void AddOnEvent()
        {
            // Like mappings, OnEvents are added without a name prompt.
            OnEvents.Children.Add(new OnEventViewModel(new alnevan.galnelio.hub.definition.OnEvent()));
        }

        private void AddMapDef()
        {
            var mapDefName = ViewModel.Shell.ShowInput("New Map Definition", "Enter the name for the map definition:", "The name of the map definition is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(mapDefName))
            {
                // Once added, the name becomes available in MapDefList.
                MapDefs.Children.Add(new DynamicViewModel<MapDef>(new MapDef().Name(mapDefName)));
            }
        }

        private void AddTaskDef()
        {
            var taskDefName = ViewModel.Shell.ShowInput("New Task Definition", "Enter the name for the task definition:", "The name of the task definition is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(taskDefName))
            {
                // The new nested task starts with an empty subtree apart from the menus and
                // collection nodes its constructor builds.
                TaskDefs.Children.Add(new TaskDefViewModel(new alnevan.galnelio.hub.definition.TaskDef().Name(taskDefName)));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Builds a new TaskDef from a clone of the resource's Properties and wraps it. The
            // constructor then rebuilds every child node from that copy instead of sharing this
            // node's view models.
            return new TaskDefViewModel(new alnevan.galnelio.hub.definition.TaskDef(Resource.Properties.Clone()));
        }

        IEnumerable<TResource> IProvideResourcesViewModel.ProvideResources<TResource>()
        {
            // Stays null for every resource type except OnEvent.
            IEnumerable<TResource> resources = null;

            if (typeof(TResource) == typeof(alnevan.galnelio.hub.definition.OnEvent))
            {
                // Only OnEvent resources are supplied from this level, taken from the OnEvents
                // collection.
                resources = OnEvents.GetChildren<TResource>();
            }

            // Combines this level's result, possibly null, with what the ancestors provide.
            return this.JoinAncestorProvidedResources<TResource>(resources);
        }
    }
}
