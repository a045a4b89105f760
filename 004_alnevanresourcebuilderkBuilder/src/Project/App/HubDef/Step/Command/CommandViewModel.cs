/*
 * Wraps a hub definition Command resource as a node in the editor tree and as an object in the
 * property inspector. The scalar properties read from and write to the resource's accessor
 * methods, and they mark the node dirty only when a value really changes. Each of the three
 * optional children (an enabled-when condition, a prompt and a visible-when condition) is held in
 * three places at once: a backing field, the Children collection and the resource itself. Their
 * setters keep those three in step. The constructor adds the named tree menu items before it
 * rebuilds the children from the resource, because each child setter looks up its menu item by
 * name. Removing one of these children from Children clears the matching property through
 * OnChildrenChanged.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Controls.Flow;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command.Prompt;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command
{
    using PromptViewModel = alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command.Prompt.PromptViewModel;

    public class CommandViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Command>, ICloneableViewModel, IPopup
    {
        private IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _visibleWhen;
        private IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _enabledWhen;
        private PromptViewModel _prompt;
        /// <summary>
        /// Renaming checks the new value with the application service first and throws if it is
        /// rejected. On success it updates both the resource and DisplayName, so the tree label
        /// follows the name.
        /// </summary>
        public override string Name
        {
            get
            {
                return Resource.Name();
            }
            set
            {
                // An unchanged name skips validation and dirty marking, so reassigning the current
                // name never throws.
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Command.png"); }
        }

        /// <summary>
        /// This is hidden from the default property listing but added again with a combo box editor
        /// in CreateInspectableObjectBuilder. The same holds for Actors, DataTag, DenyActors and
        /// Label.
        /// </summary>
        [Browsable(false)]
        public string Action
        {
            get
            {
                return Resource.Action();
            }
            set
            {
                if (Resource.Action() != value)
                {
                    Resource.Action(value);
                    DirtyNotifyOfPropertyChange("Action");
                }
            }
        }

        [Browsable(false)]
        public string Actors
        {
            get
            {
                return Resource.Actors();
            }
            set
            {
                if (Resource.Actors() != value)
                {
                    Resource.Actors(value);
                    DirtyNotifyOfPropertyChange("Actors");
                }
            }
        }

        /// <summary>
        /// The resource accessor is called on every read and write, so this view model keeps no
        /// copy of the value.
        /// </summary>
        public string Sets
        {
            get
            {
                return Resource.Sets();
            }
            set
            {
                if (Resource.Sets() != value)
                {
                    Resource.Sets(value);
                    DirtyNotifyOfPropertyChange("Sets");
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Data Tag")]
        public string DataTag
        {
            get
            {
                return Resource.DataTag();
            }
            set
            {
                if (Resource.DataTag() != value)
                {
                    Resource.DataTag(value);
                    DirtyNotifyOfPropertyChange("DataTag");
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Deny Actors")]
        public string DenyActors
        {
            get
            {
                return Resource.DenyActors();
            }
            set
            {
                if (Resource.DenyActors() != value)
                {
                    Resource.DenyActors(value);
                    DirtyNotifyOfPropertyChange("DenyActors");
                }
            }
        }

        [Browsable(false)]
        public string Label
        {
            get
            {
                return Resource.Label();
            }
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }

        /// <summary>
        /// The nullable comparison treats null and false as different values. Changing null to
        /// false therefore marks the command dirty and writes false into the resource. The same
        /// applies to the other bool? properties.
        /// </summary>
        [DisplayName("Disable Batching")]
        public bool? DisableBatching
        {
            get
            {
                return Resource.DisableBatching();
            }
            set
            {
                if (Resource.DisableBatching() != value)
                {
                    Resource.DisableBatching(value);
                    DirtyNotifyOfPropertyChange("DisableBatching");
                }
            }
        }

        [DisplayName("Disable Persistence")]
        public bool? DisablePersistence
        {
            get
            {
                return Resource.DisablePersistence();
            }
            set
            {
                if (Resource.DisablePersistence() != value)
                {
                    Resource.DisablePersistence(value);
                    DirtyNotifyOfPropertyChange("DisablePersistence");
                }
            }
        }

        [DisplayName("Disable Validation")]
        public bool? DisableValidation
        {
            get
            {
                return Resource.DisableValidation();
            }
            set
            {
                if (Resource.DisableValidation() != value)
                {
                    Resource.DisableValidation(value);
                    DirtyNotifyOfPropertyChange("DisableValidation");
                }
            }
        }

        [DisplayName("Group Name"), Description("Specifies a name to group commands together.")]
        public string GroupName
        {
            get
            {
                return Resource.GroupName();
            }
            set
            {
                if (Resource.GroupName() != value)
                {
                    Resource.GroupName(value);
                    DirtyNotifyOfPropertyChange("GroupName");
                }
            }
        }

        public bool? Rebind
        {
            get
            {
                return Resource.Rebind();
            }
            set
            {
                if (Resource.Rebind() != value)
                {
                    Resource.Rebind(value);
                    DirtyNotifyOfPropertyChange("Rebind");
                }
            }
        }

        /// <summary>
        /// Commands are only edited in the tree and the inspector, so they are never opened as a
        /// document.
        /// </summary>
        public override bool CanOpen
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Swapping the condition first removes the old node from Children, then adds the new one
        /// and re-sorts. After that it updates the field and the resource, and finally requeries
        /// the matching "Add" menu item so that item disables while a condition is set. Setting
        /// null detaches the node and clears the condition in the resource.
        /// </summary>
        public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> VisibleWhen
        {
            get
            {
                return _visibleWhen;
            }
            set
            {
                if (_visibleWhen != value)
                {
                    if (_visibleWhen != null)
                    {
                        Children.Remove(_visibleWhen);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // Newly attached nodes are selected in the tree only during interactive
                        // editing, not while the application is loading a project.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }
                    _visibleWhen = value;
                    // The resource receives the condition's underlying resource, not the view
                    // model, so the saved command stays independent of the tree.
                    Resource.VisibleWhen(value != null ? value.Resource : null);
                    DirtyNotifyOfPropertyChange("VisibleWhen");
                    // First throws if no menu item has this name. The constructor therefore
                    // registers the named items before it assigns any child. The null check is
                    // needed because the separator entry in TreeMenuItems is null.
                    TreeMenuItems.First(m => m?.Name == "VisibleWhen").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Mirrors VisibleWhen: the same steps in the same order, for the enabled-when condition
        /// and its own menu item.
        /// </summary>
        public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> EnabledWhen
        {
            get
            {
                return _enabledWhen;
            }
            set
            {
                if (_enabledWhen != value)
                {
                    if (_enabledWhen != null)
                    {
                        Children.Remove(_enabledWhen);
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
                    _enabledWhen = value;
                    Resource.EnabledWhen(value != null ? value.Resource : null);
                    DirtyNotifyOfPropertyChange("EnabledWhen");
                    TreeMenuItems.First(m => m?.Name == "EnabledWhen").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Follows the same remove, add, sort, select and resource-update sequence as the two
        /// condition properties. Here the prompt's resource is written back with a
        /// null-conditional.
        /// </summary>
        public PromptViewModel Prompt
        {
            get
            {
                return _prompt;
            }
            set
            {
                if (_prompt != value)
                {
                    if (_prompt != null)
                    {
                        Children.Remove(_prompt);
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
                    _prompt = value;
                    Resource.Prompt(value?.Resource);
                    DirtyNotifyOfPropertyChange("Prompt");
                    TreeMenuItems.First(m => m?.Name == "Prompt").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// This collection is added to Children once in the constructor and is also the collection
        /// the directives designer popup edits.
        /// </summary>
        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> Directives { get; private set; }

        /// <summary>
        /// The first entry is empty so the combo box can clear the action. A new array is built on
        /// every read.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<string> ActionList
        {
            get
            {
                return new string[] { string.Empty, "Edit", "Preview" };
            }
        }

        /// <summary>
        /// Builds the menu in a fixed order: three child-adding items, a null separator, then Move
        /// Up and Move Down. After that it creates the directives collection and finally wraps any
        /// children already present in the resource.
        /// </summary>
        public CommandViewModel(alnevan.galnelio.hub.definition.Command command)
            : base(command)
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "EnabledWhen",
                Label = "Add Enabled When",
                CanExecuteAction = () =>
                {
                    return EnabledWhen == null;
                },
                ExecuteAction = AddEnabledWhen
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Prompt",
                Label = "Add Prompt",
                CanExecuteAction = () =>
                {
                    return Prompt == null;
                },
                ExecuteAction = AddPrompt
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "VisibleWhen",
                Label = "Add Visible When",
                CanExecuteAction = () =>
                {
                    return VisibleWhen == null;
                },
                ExecuteAction = AddVisibleWhen
            });

            TreeMenuItems.Add(null);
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

            // Directives are unsorted so that their order in the tree matches their order in the
            // resource. New directive resources are turned into view models through
            // DirectiveViewModel.OnNewDirective.
            Directives = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>("Directive.png", Resource.Directives(), (d) => DirectiveViewModel.OnNewDirective(d))
            {
                DisplayName = "Directives",

                IsSortedCollection = false
            };
            Directives.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Directive...",
                ExecuteAction = AddDirective
            });
            Children.Add(Directives);

            // If the registry returns null for the stored condition, the setter sees null equal to
            // the null field and does nothing. The condition stays in the resource but gets no
            // tree node.
            if (Resource.EnabledWhen() != null)
            {
                var enabledWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create(Resource.EnabledWhen());
                if (enabledWhen != null)
                {
                    enabledWhen.DisplayName = "Enabled When";
                }
                EnabledWhen = enabledWhen;
            }

            if (Resource.Prompt() != null)
            {
                // Prompts are built directly rather than through the registry, so a stored prompt
                // always gets a node.
                Prompt = new PromptViewModel(Resource.Prompt())
                {
                    DisplayName = "Prompt",
                };
            }

            if (Resource.VisibleWhen() != null)
            {
                var visibleWhen = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create(Resource.VisibleWhen());
                if (visibleWhen != null)
                {
                    visibleWhen.DisplayName = "Visible When";
                }
                VisibleWhen = visibleWhen;
            }
        }

        /// <summary>
        /// The Remove item's lambdas read ParentViewModel only when the menu is queried or run. The
        /// base initialization runs after the item is added.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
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
                    // Removing this node from the parent's Children detaches it from the tree.
                    // Whatever else happens depends on the parent's collection handling.
                    ParentViewModel.Children.Remove(this);
                }
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Only Remove notifications are inspected. For example, if the tree deletes the Prompt
        /// node from Children, the Prompt setter runs with null, which clears the resource's prompt
        /// and re-enables "Add Prompt". Items that match none of the three children, such as the
        /// Directives collection, are ignored.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    if (item == EnabledWhen)
                    {
                        EnabledWhen = null;
                    }
                    else if (item == Prompt)
                    {
                        Prompt = null;
                    }
                    else if (item == VisibleWhen)
                    {
                        VisibleWhen = null;
                    }
                }
            }
            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// Adds editors for the properties hidden with Browsable(false) to the general group. The
        /// actor lists come from the nearest HubDefViewModel ancestor, and the data tags and labels
        /// come from App.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {

            var hubDef = this.GetAncestorViewModel<HubDefViewModel>();

            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.Action, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => ActionList))
                .WithEditor(this, a => a.Actors, new CheckComboBoxEditorViewModel(hubDef, () => hubDef.ActorList, Properties.Resources.Everyone))
                .WithEditor(this, a => a.DataTag, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.DataTagList).IncludeEmpty())
                .WithEditor(this, a => a.DenyActors, new CheckComboBoxEditorViewModel(hubDef, () => hubDef.ActorList, Properties.Resources.None))
                .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList,
                    () =>
                    {
                        // A label created through the add-label flow is assigned through the Label
                        // setter, so it marks the command dirty like a manual edit.
                        App.AddLabel(l =>
                        {
                            Label = l;
                        });
                    },
                    new CultureLabelConverter())));
        }

        /// <summary>
        /// When no ancestor implements ICanMoveChild for commands, moving is reported as
        /// unavailable, so both move menu items stay disabled.
        /// </summary>
        private bool CanMoveDown()
        {
            var moveChild = this.GetAncestorViewModel<ICanMoveChild<CommandViewModel>>();
            return moveChild != null ? moveChild.CanMoveDown(this) : false;
        }

        private bool CanMoveUp()
        {
            var moveChild = this.GetAncestorViewModel<ICanMoveChild<CommandViewModel>>();
            return moveChild != null ? moveChild.CanMoveUp(this) : false;
        }

        /// <summary>
        /// Silently does nothing without a movable ancestor, matching CanMoveUp returning false.
        /// </summary>
        private void MoveUp()
        {
            var moveChild = this.GetAncestorViewModel<ICanMoveChild<CommandViewModel>>();
            if (moveChild != null)
            {
                moveChild.MoveUp(this);
            }
        }

        private void MoveDown()
        {
            var moveChild = this.GetAncestorViewModel<ICanMoveChild<CommandViewModel>>();
            if (moveChild != null)
            {
                moveChild.MoveDown(this);
            }
        }

        /// <summary>
        /// Offers every directive type registered in ResourceRegistry, sorted by display name. The
        /// chosen type is created without an existing resource and appended to the end of the
        /// unsorted directives collection.
        /// </summary>
        private void AddDirective()
        {
            var selection = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes().OrderBy(vmi => vmi.DisplayName))
            {
                DisplayMemberPath = "DisplayName",
            };
            Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, selection);
            // Nothing is added if the dialog is cancelled.
            if (selection.Accepted)
            {
                var viewModel = selection.SelectedItem.Create(null);
                Directives.Children.Add(viewModel);
            }
        }

        /// <summary>
        /// The cast assumes the selected condition type creates a condition view model. The display
        /// name is set before assignment, so the node appears in the tree already labelled "Enabled
        /// When".
        /// </summary>
        private void AddEnabledWhen()
        {
            var conditionPrompt = new ConditionPromptViewModel(this);
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, conditionPrompt);
            if (conditionPrompt.Accepted)
            {
                var condition = (IResourceViewModel<alnevan.galnelio.hub.condition.Condition>)conditionPrompt.SelectedType.Create(null);
                condition.DisplayName = "Enabled When";
                EnabledWhen = condition;
            }
        }

        /// <summary>
        /// Prompts need no type choice, so a prompt with an empty resource is attached immediately.
        /// The menu item's CanExecute keeps this from replacing an existing prompt.
        /// </summary>
        private void AddPrompt()
        {
            Prompt = new PromptViewModel(new alnevan.galnelio.hub.definition.Prompt())
            {
                DisplayName = "Prompt"
            };
        }

        /// <summary>
        /// Same flow as AddEnabledWhen, but it targets the visible-when slot and its label.
        /// </summary>
        private void AddVisibleWhen()
        {
            var conditionPrompt = new ConditionPromptViewModel(this);
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, conditionPrompt);
            if (conditionPrompt.Accepted)
            {
                var condition = (IResourceViewModel<alnevan.galnelio.hub.condition.Condition>)conditionPrompt.SelectedType.Create(null);
                condition.DisplayName = "Visible When";
                VisibleWhen = condition;
            }
        }

        /// <summary>
        /// The copy wraps a new Command built from cloned resource properties. Its constructor
        /// rebuilds the directives collection and child nodes from that cloned resource, so the
        /// copy gets its own view models for them.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new CommandViewModel(new alnevan.galnelio.hub.definition.Command(Resource.Properties.Clone()));
        }

        /// <summary>
        /// Opens the directives designer on this command's Directives collection, through the
        /// closest HubDefViewModel ancestor.
        /// </summary>
        void IPopup.Open()
        {
            this.GetAncestorViewModel<HubDefViewModel>().OpenPopup(new DirectivesDesignerViewModel(Directives));
        }
    }
}
