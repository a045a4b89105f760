/*
 * Tree node for a step-to directive; all of its editing behaviour comes from the generic dynamic
 * view model.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public class StepToDirectiveViewModel : DynamicViewModel<alnevan.galnelio.hub.definition.directive.StepToDirective>
    {
        public StepToDirectiveViewModel(alnevan.galnelio.hub.definition.directive.StepToDirective model) : base(model)
        {
        }
    }
}
