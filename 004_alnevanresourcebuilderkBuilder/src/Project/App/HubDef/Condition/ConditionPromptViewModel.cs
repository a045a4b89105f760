/*
 * Prompt model that offers the registered condition types, sorted by display name, for the user to
 * choose from. Picking one also fills the prompt's input text.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition
{
    public class ConditionPromptViewModel : PromptViewModel
    {
        private IViewModelInfo _type;

        public IEnumerable<IViewModelInfo> Types { get; private set; }

        public IViewModelInfo SelectedType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                // Copies the chosen type's display name into Input, so the prompt's required-input
                // check passes once a type is picked.
                Input = value.DisplayName;
                this.NotifyOfPropertyChange(() => SelectedType);
            }
        }
        public ConditionPromptViewModel(ViewModel viewModel)
        {
            // Searches every ancestor level, with no depth limit, to find whether the prompt was
            // opened somewhere under a step.
            bool isStep = viewModel.GetAncestorViewModel<StepViewModel>(int.MaxValue) != null;

            Types = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.GetTypes().OrderBy(s => s.DisplayName);
            if (!isStep)
            {
                // The task-status condition is offered only under a step; elsewhere it is filtered
                // out by its spaced display name.
                Types = Types.Where(t => t.DisplayName != "TaskStatus".ToPascalCaseSpaced());
            }
        }
    }
}
