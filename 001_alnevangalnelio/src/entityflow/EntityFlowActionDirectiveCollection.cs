/*
 * Holds an entity flow's post-action directives and builds each stored child through
 * createDirective. createDirective chooses the concrete directive type from the child's property
 * name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    public class EntityFlowActionDirectiveCollection : PropertiedCollection<EntityFlowActionDirective>
	{
        public EntityFlowActionDirectiveCollection(string name) : base(name, createDirective) { }
        public EntityFlowActionDirectiveCollection(PropertyCollection properties) : base(properties, createDirective) { }
        
        private static EntityFlowActionDirective createDirective(PropertyCollection properties)
        {
            // For example, a child stored as "InvokeWorkflow" becomes an
            // InvokeWorkflowActionDirective. Any of the four names missing from this switch gives
            // null.
            switch (properties.PropertyName)
            {
                case "SetCostStatus": return new SetCostStatusActionDirective(properties);
				case "SetParentAttribute": return new SetParentAttributeActionDirective(properties);
				case "InvokeWorkflow": return new InvokeWorkflowActionDirective(properties);
				case "HubEvent": return new HubEventActionDirective(properties);
				
				default: return null;
            }
        }
    }
}
