/*
 * Edits the Start entry of a hub definition for the tree and the inspector. Actors, Label and Step
 * write straight through to the resource's accessor methods, and Step also drives the tree label.
 * An optional permission child is kept in step with the resource in three places: the Permission
 * setter, an "Add Permission" menu entry, and removals seen in OnChildrenChanged. Step lists are
 * read from the ancestor HubDefViewModel, which AddStep also extends. BuildSteps walks the steps
 * reachable from the start step through step-to directives in on-event handlers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.Command;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.OnEvent;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Start
{
    public class StartViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.Start>, ICloneableViewModel
    {
        private PermissionViewModel _permission;

        /// <summary>
        /// Always reads null and ignores writes, so the tree label comes from DisplayName instead.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        public override bool CanOpen => false;

        public override System.Uri IconSource => ImageSourceHelper.GetResource("Start.png");

        [Browsable(false)]
        public string Actors
        {
            get => Resource.Actors();
            set
            {
                // The comparison means an unchanged value neither writes the resource nor marks
                // the document dirty.
                if (Resource.Actors() != value)
                {
                    Resource.Actors(value);
                    DirtyNotifyOfPropertyChange(nameof(Actors));
                }
            }
        }

        [Browsable(false)]
        public string Label
        {
            get => Resource.Label();
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        [Browsable(false)]
        public string Step
        {
            get => Resource.Step();
            set
            {
                if (Resource.Step() != value)
                {
                    Resource.Step(value);
                    // Keeps the tree label equal to the chosen start step name.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Step));
                }
            }
        }

        /// <summary>
        /// Setting this swaps the child node: the old permission leaves Children and the new one is
        /// added and the children re-sorted. The new node is selected in the tree unless the
        /// application is still opening. The resource then gets the new permission's resource, or
        /// null to clear it.
        /// </summary>
        public PermissionViewModel Permission
        {
            get => _permission;
            set
            {
                if (_permission != value)
                {
                    if (_permission != null)
                    {
                        Children.Remove(_permission);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _permission = value;
                    Resource.Permission(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Permission));
                    // Re-evaluates "Add Permission", whose CanExecute is Permission == null. First
                    // throws if that entry is missing, so the constructor adds it before its first
                    // assignment here.
                    TreeMenuItems.First(m => m?.Name == "Permission").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Read live from the ancestor on every access.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<StepViewModel> Steps => GetAncestor<HubDefViewModel>().Steps;
        /// <summary>
        /// Steps created through this node's "New Step" command, in creation order.
        /// </summary>
        public OwnerObservableCollection<StepViewModel> NewStepList { get; private set; }

        /// <summary>
        /// Flattens every step-to directive in every command of every step.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<StepToDirectiveViewModel> StepTos => Steps.SelectMany(s => s.Commands.SelectMany(c => c.Directives.GetChildren<StepToDirectiveViewModel>()));

        public OwnerObservableCollection<TreeItemMenuViewModel> GraphCommands { get; private set; }

        public StartViewModel(alnevan.galnelio.hub.definition.Start start)
            : base(start)
        {
            // Loaded values do not pass through the Step setter, so the label is seeded here.
            DisplayName = Step;

            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Permission",
                Label = "Add Permission",
                CanExecuteAction = () => Permission == null,
                ExecuteAction = AddPermission
            });

            // Goes through the setter so an existing permission also becomes a child node.
            if (Resource.Permission() != null)
            {
                Permission = new PermissionViewModel(Resource.Permission());
            }

            NewStepList = new OwnerObservableCollection<StepViewModel>();
            GraphCommands = new OwnerObservableCollection<TreeItemMenuViewModel>();
            GraphCommands.Add(new TreeItemMenuViewModel
                {
                    Label = "New Step",
                    ExecuteAction = AddStep
                });
        }

        private void AddStep()
        {
            // Input is checked with IsValidName, and a null or empty result adds nothing.
            var name = ViewModel.Shell.ShowInput("New Step", "Enter a name for the step:", "The name of the step is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                var hubdefParentViewModel = GetAncestorViewModel<HubDefViewModel>();
                var step = new StepViewModel(new alnevan.galnelio.hub.definition.Step().Name(name));
                hubdefParentViewModel.Steps.Add(step);
                NewStepList.Add(step);
                // Raised so bindings re-read the ancestor's Steps list.
                NotifyOfPropertyChange(nameof(Steps));
            }
        }

        protected override void OnInitializeViewModel()
        {
            // Removal defers to the parent's CanRemoveChild and takes this node out of the
            // parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ((ViewModel)ParentViewModel).CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)

            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The General group holds an Actors check-combo over hubDef.ActorList with an "everyone"
        /// entry and a Step combo over hubDef.StepList with an empty choice. The Label editor sits
        /// outside the group and can create a label in App that is then assigned to Label.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g =>
                    g.WithEditor<StartViewModel, string, CheckComboBoxEditorViewModel>(this,
                        a => a.Actors, new CheckComboBoxEditorViewModel(hubDef, () => hubDef.ActorList, Properties.Resources.Everyone))
                        .WithEditor<StartViewModel, string, ComboBoxEditorViewModel<string, IEnumerable<string>>>(this, a => a.Step,
                            new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.StepList, null)
                            .IncludeEmpty()))
                .WithEditor<StartViewModel, string, LabelEditorViewModel<IEnumerable<string>>>(this,
                    a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new Converters.CultureLabelConverter()));
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // Whichever path removes the permission node, the setter clears both the property and
            // the resource's permission.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object c in e.OldItems)
                {
                    if (c == Permission)
                    {
                        Permission = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// Lazily yields the start step, then reachable steps depth-first, each at most once. An
        /// empty Step or an unknown name yields nothing. Example: start A, A's handlers step to B
        /// and C, and B steps back to A: yields A, B, C.
        /// </summary>
        IEnumerable<StepViewModel> BuildSteps()
        {
            if (string.IsNullOrEmpty(Step))
                yield break;
            
            var builtSteps = new HashSet<string>();
            var allSteps = GetAncestorViewModel<HubDefViewModel>().Steps;
            var startStep = allSteps.FirstOrDefault(s => s.Name == Step);

            if (startStep != null)
            {
                builtSteps.Add(Step);
                yield return startStep;

                foreach (var subStep in BuildSubSteps(startStep, allSteps, builtSteps))
                {
                    yield return subStep;
                }
            }
        }

        IEnumerable<StepViewModel> BuildSubSteps(StepViewModel step, IEnumerable<StepViewModel> allSteps, HashSet<string> builtSteps)
        {
            foreach (OnEventViewModel onEvent in step.OnEvents)
            {
                foreach (StepToDirectiveViewModel stepTo in onEvent.Directives.GetChildren<StepToDirectiveViewModel>())
                {
                    // Targets that are empty, already visited or match no step are skipped, and an
                    // unmatched name is not recorded.
                    var stepValue = stepTo.GetPropertyValue<string>("Step");

                    if (!string.IsNullOrEmpty(stepValue) && !builtSteps.Contains(stepValue))
                    {
                        var stepToStep = allSteps.FirstOrDefault(s => s.Name == stepValue);

                        if (stepToStep != null)
                        {
                            // Recorded before recursing, which is what stops cycles.
                            builtSteps.Add(stepValue);
                            yield return stepToStep;

                            foreach (var subStep in BuildSubSteps(stepToStep, allSteps, builtSteps))
                            {
                                yield return subStep;
                            }
                        }
                    }
                }
            }
        }

        void AddPermission()
        {
            // Goes through the setter, so the child node, the resource and the menu state all
            // update.
            Permission = new PermissionViewModel(new Permission()) { DisplayName = "Permission" };
        }
        
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The constructor runs on the cloned properties, so any permission found there is
            // wrapped as a fresh child.
            return new StartViewModel(new alnevan.galnelio.hub.definition.Start(Resource.Properties.Clone()));
        }
    }
}
