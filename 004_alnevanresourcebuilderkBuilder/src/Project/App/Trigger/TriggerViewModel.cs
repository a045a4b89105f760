/*
 * Base view model for triggers in the project tree. It exposes the name, labels and event of the
 * trigger resource and manages at most one condition child. The condition is held in a field and
 * mirrored both into Children and into the resource, so the tree and the trigger stay in step;
 * removing the condition node from Children clears it through OnChildrenChanged. Tree menu entries
 * let the user add a condition, with availability requeried whenever the condition changes, and
 * remove the trigger from its parent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Gemini.Modules.Inspector;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.triggers;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Trigger
{
    public abstract class TriggerViewModel : ResourceViewModel<alnevan.galnelio.triggers.Trigger>
    {
        private IResourceViewModel<Condition> _condition;

        public override string Name
        {
            get => Resource.Name();
            set
            {
                if (Resource.Name() != value)
                {
                    // A rejected name throws before anything is written, so the resource,
                    // DisplayName and dirty state keep their old values.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Trigger.png");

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
        [DisplayName("Description Label")]
        public string DescriptionLabel
        {
            get => Resource.DescriptionLabel();
            set
            {
                if (Resource.DescriptionLabel() != value)
                {
                    Resource.DescriptionLabel(value);
                    DirtyNotifyOfPropertyChange(nameof(DescriptionLabel));
                }
            }
        }

        public string Event
        {
            get => Resource.Event();
            set
            {
                if (Resource.Event() != value)
                {
                    Resource.Event(value);
                    DirtyNotifyOfPropertyChange(nameof(Event));
                }
            }
        }

        public IResourceViewModel<Condition> Condition
        {
            get => _condition;
            set
            {
                if (_condition != value)
                {
                    // The old condition node leaves the tree before the new one is added, so
                    // Children never holds two conditions.
                    if (_condition != null)
                    {
                        Children.Remove(_condition);
                    }
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // Selection is skipped while the application is opening, so condition
                        // nodes set during opening do not take over the tree selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }
                    _condition = value;

                    // When the condition is cleared, null is passed here, which removes the
                    // condition from the resource as well.
                    Resource.Condition(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Condition));

                    // The Add Condition entry's CanExecute depends on Condition being null, so it
                    // is requeried here. The m?.Name check guards against the null separator
                    // entry. First throws if no entry named Condition exists, so the constructor
                    // has to add the menu items before it can set Condition.
                    TreeMenuItems.First(m => m?.Name == nameof(Condition)).RequeryCanExecute();
                }
            }
        }

        public override bool CanOpen => false;

        public TriggerViewModel(alnevan.galnelio.triggers.Trigger trigger) : base(trigger)
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = nameof(Condition),
                Label = "Add Condition...",
                CanExecuteAction = () => Condition == null,
                ExecuteAction = AddCondition
            });
            // A null entry in the menu list, so any lookup by name over TreeMenuItems must allow
            // for it.
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // Runs after the menu items exist because the Condition setter looks up the Condition
            // menu entry. ResourceRegistry.Create may return null; in that case no child is added
            // and no label is set.
            if (Resource.Condition() != null)
            {
                Condition = ResourceRegistry<IResourceViewModel<Condition>, Condition>.Create(Resource.Condition());

                if (Condition != null)
                {
                    Condition.DisplayName = "Condition";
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

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App,
                    () => App.LabelList,
                    () =>
                    {
                        // The callback assigns through the Label property, so a newly added label
                        // goes through the change check and marks the trigger dirty.
                        App.AddLabel(l =>
                        {
                            Label = l;
                        });
                    },
                    new CultureLabelConverter()))
                .WithEditor(this, a => a.DescriptionLabel, new LabelEditorViewModel<IEnumerable<string>>(App, App,
                    () => App.LabelList,
                    () =>
                    {
                        App.AddLabel(l =>
                        {
                            DescriptionLabel = l;
                        });
                    },
                    new CultureLabelConverter())));
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When other code removes a condition node from Children, clearing Condition here also
            // removes it from the resource and enables Add Condition again.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var c in e.OldItems)
                {
                    if (c == Condition)
                    {
                        Condition = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        public static TriggerViewModel OnNewTrigger(alnevan.galnelio.triggers.Trigger trigger)
        {
            return ResourceRegistry<TriggerViewModel, alnevan.galnelio.triggers.Trigger>.Create(trigger);
        }

        private void AddCondition()
        {
            var prompt = new ConditionPromptViewModel(this);

            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, prompt);

            // The prompt is read after ShowInput returns, and nothing changes if it was not
            // accepted. The created view model must implement IResourceViewModel<Condition>, or
            // the cast throws.
            if (prompt.Accepted)
            {
                var condition = (IResourceViewModel<Condition>)prompt.SelectedType.Create();
                condition.DisplayName = "Condition";
                Condition = condition;
            }
        }
    }
}
