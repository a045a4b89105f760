/*
 * Tree node for an event directive; all of its editing behaviour comes from the generic dynamic
 * view model.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public class EventDirectiveViewModel : DynamicViewModel<alnevan.galnelio.hub.definition.directive.EventDirective>
    {
        public EventDirectiveViewModel(alnevan.galnelio.hub.definition.directive.EventDirective model) : base(model)
        {
        }
    }
}
