/*
 * Tree node for an items-iterate directive. When it is newly created, it turns persistence off and
 * sets the variable scope to "Inherited".
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public class ItemsIterateDirectiveViewModel : Core.Dynamic.DynamicViewModel<alnevan.galnelio.hub.definition.directive.ItemsIterateDirective>, Core.IViewModelCreated
    {
        public ItemsIterateDirectiveViewModel(alnevan.galnelio.hub.definition.directive.ItemsIterateDirective model) : base(model)
        {
        }

        void Core.IViewModelCreated.OnViewModelCreated()
        {
            SetPropertyValue("DisablePersistence", true);
            SetPropertyValue("VariableScope", "Inherited");
        }
    }
}
