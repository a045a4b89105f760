/*
 * Base class for execution options. Create is the factory that turns a stored property collection
 * back into the matching subclass, chosen by the collection's property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.execution
{
    public abstract class ExecutionOption : Propertied
    {
        public ExecutionOption(string name) : base(name) { }

        public ExecutionOption(PropertyCollection properties) : base(properties) { }

        public static ExecutionOption Create(PropertyCollection properties)
        {
            // For example, a collection named "AttributeNotifications" yields an
            // AttributeNotificationsExecutionOption, and any name not listed returns null.
            switch (properties.PropertyName)
            {
                case SuppressAttributeNotificationsExecutionOption.Names.SuppressAttributeNotifications:
                    return new SuppressAttributeNotificationsExecutionOption(properties);
                case AttributeNotificationsExecutionOption.Names.AttributeNotifications:
                    return new AttributeNotificationsExecutionOption(properties);
                default:
                    return null;
            }
        }
    }
}
