/*
 * Wraps a PortableView hub definition so it can be edited in the project tree and the inspector.
 * The scalar properties read and write straight through the resource's accessor methods and mark
 * the view model dirty only when the value really changes. Each condition slot, VisibleWhen and
 * AvailableWhen, is held in three places at once: the backing field, the Children collection and
 * the resource. The setters keep all three in step. The Add menu commands, the constructor and
 * child removal in OnChildrenChanged all go through those setters. The constructor must add the
 * tree menu items before it assigns any condition, because the setters look those items up by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.PortableView
{
    using Condition = alnevan.galnelio.hub.condition.Condition;

    public class PortableViewViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.PortableView>, ICloneableViewModel
    {
        private IResourceViewModel<Condition> _visibleWhen;
        private IResourceViewModel<Condition> _availableWhen;
        /// <summary>
        /// An invalid name throws before anything is written. A valid one also updates DisplayName,
        /// so the tree label follows the resource name.
        /// </summary>
        public override string Name
        {
            get => Resource.Name();
            set
            {
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("PortableView.png");
        public override bool CanOpen => false;

        [Browsable(false)]
        [DisplayName("Entity Definition")]
        public string EntityDef
        {
            get => Resource.EntityDef();
            set
            {
                if (Resource.EntityDef() != value)
                {
                    Resource.EntityDef(value);
                    DirtyNotifyOfPropertyChange();
                } 
            }
        }

        [Browsable(false)]
        public string Report
        {
            get => Resource.Report();
            set
            {
                if (Resource.Report() != value)
                {
                    Resource.Report(value);
                    DirtyNotifyOfPropertyChange();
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
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Entity Path")]
        public string EntityPath
        {
            get => Resource.EntityPath();
            set
            {
                if (Resource.EntityPath() != value)
                {
                    Resource.EntityPath(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Usage")]
        [Browsable(false)]
        public string Usage
        {
            get => Resource.Usage();
            set
            {
                if (Resource.Usage() != value)
                {
                    Resource.Usage(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }


        /// <summary>
        /// Order matters here. The old node leaves Children, then the new node is added, sorted and
        /// selected, and only then do the field and resource change. Assigning null clears the
        /// condition from the resource.
        /// </summary>
        public IResourceViewModel<Condition> VisibleWhen
        {
            get => _visibleWhen;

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
                        
                        // Selection is skipped while the app is opening, so loading a project does
                        // not move the tree selection to each condition that gets rebuilt.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _visibleWhen = value;
                    Resource.VisibleWhen(value?.Resource);
                    DirtyNotifyOfPropertyChange();
                    // First throws if no menu item has this name, which is why the constructor
                    // registers the items before assigning conditions. The null entry in
                    // TreeMenuItems is stepped over by m?.Name. Requerying makes "Add Visible
                    // When" disable once a condition exists and enable again after it is cleared.
                    TreeMenuItems.First(m => m?.Name == "VisibleWhen").RequeryCanExecute();
                }
            }
        }

        public IResourceViewModel<Condition> AvailableWhen
        {
            get => _availableWhen;

            set
            {
                if (_availableWhen != value)
                {
                    if (_availableWhen != null)
                    {
                        Children.Remove(_availableWhen);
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

                    _availableWhen = value;
                    Resource.AvailableWhen(value?.Resource);
                    DirtyNotifyOfPropertyChange();
                    // Same lookup as for VisibleWhen. The "AvailableWhen" item must exist before
                    // the first assignment, or First throws.
                    TreeMenuItems.First(m => m?.Name == "AvailableWhen").RequeryCanExecute();
                }
            }
        }

        public PortableViewViewModel(alnevan.galnelio.hub.definition.PortableView portableView)
            : base(portableView)
        {
            // The Name strings here must match the ones the condition setters search for.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "VisibleWhen",
                Label = "Add Visible When",
                CanExecuteAction = () => VisibleWhen == null,
                ExecuteAction = AddVisibleWhen
            });

            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "AvailableWhen",
                Label = "Add Available When",
                CanExecuteAction = () => AvailableWhen == null,
                ExecuteAction = AddAvailableWhen
            });

            // A null entry in the menu list. The condition setters' lookups use m?.Name so they
            // skip it.
            TreeMenuItems.Add(null);

            // Removal is allowed only if the parent agrees. It works by taking this node out of
            // the parent's Children collection.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
            });

            // Rebuilds child nodes for conditions that are already stored in the resource. If the
            // registry returns null, the setter compares null with the null field, sees no change
            // and does nothing. The resource then keeps its condition, but no node appears.
            if (Resource.VisibleWhen() != null)
            {
                VisibleWhen = ResourceRegistry<IResourceViewModel<Condition>, Condition>.Create(Resource.VisibleWhen());

                if (VisibleWhen != null)
                {
                    VisibleWhen.DisplayName = "Visible When";
                }
            }

            if (Resource.AvailableWhen() != null)
            {
                AvailableWhen = ResourceRegistry<IResourceViewModel<Condition>, Condition>.Create(Resource.AvailableWhen());

                if (AvailableWhen != null)
                {
                    AvailableWhen.DisplayName = "Available When";
                }
            }
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        /// <summary>
        /// Conditions are matched by reference. When a condition node leaves Children by any route,
        /// the matching slot is set to null. That clears it from the resource and re-enables its
        /// Add command.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var c in e.OldItems)
                {
                    if (c == VisibleWhen)
                    {
                        VisibleWhen = null;
                    }
                    if (c == AvailableWhen)
                    {
                        AvailableWhen = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        /// <summary>
        /// Editors are declared explicitly for EntityDef, Label, Report and Usage, all of which are
        /// marked Browsable(false). Usage takes its choices from the enclosing hub definition's
        /// PortableViewUsageModes, with "None" taken from Properties.Resources.None. Adding a label
        /// from the editor writes it back through the Label setter.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            
            return base.CreateInspectableObjectBuilder()
                    .WithCollapsibleGroup(GeneralCategory, g => g
                        .WithEditor(this, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, () => App.EntityDefList).IncludeEmpty())
                        .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, this.App, () => this.App.LabelList, () => App.AddLabel(l => { Label = l; }), new CultureLabelConverter()))
                        .WithEditor(this, a => a.Report, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, () => this.App.AppReportList).IncludeEmpty())
                        .WithEditor(this, a => a.Usage, new CheckComboBoxEditorViewModel(hubDef, () => hubDef.PortableViewUsageModes, Properties.Resources.None)));
        }

        /// <summary>
        /// Nothing is created unless the prompt is accepted. The cast throws if the selected type
        /// does not produce an IResourceViewModel&lt;Condition&gt;. Assigning through the setter
        /// adds, selects and stores the new node in one step.
        /// </summary>
        private void AddVisibleWhen()
        {
            var prompt = new ConditionPromptViewModel(this);
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, prompt);

            if (prompt.Accepted)
            {
                var condition = (IResourceViewModel<Condition>)prompt.SelectedType.Create(null, null);
                condition.DisplayName = "Visible When";
                VisibleWhen = condition;
            }
        }

        /// <summary>
        /// Works like AddVisibleWhen but fills the AvailableWhen slot. An existing condition here
        /// is replaced through the setter, which first removes its node from Children.
        /// </summary>
        private void AddAvailableWhen()
        {
            var prompt = new ConditionPromptViewModel(this);
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, prompt);

            if (prompt.Accepted)
            {
                var condition = (IResourceViewModel<Condition>)prompt.SelectedType.Create(null, null);
                condition.DisplayName = "Available When";
                AvailableWhen = condition;
            }
        }

        /// <summary>
        /// The parent argument is not used. The copy gets a new PortableView built from the cloned
        /// properties, and its constructor rebuilds condition nodes from whatever conditions those
        /// properties hold.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new PortableViewViewModel(new(Resource.Properties.Clone()));
        }
    }
}
