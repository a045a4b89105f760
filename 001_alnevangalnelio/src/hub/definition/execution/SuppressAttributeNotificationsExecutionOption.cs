/*
 * Execution option with no settings of its own. Only its name, "SuppressAttributeNotifications",
 * is set, and ExecutionOption.Create matches that name to rebuild this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.execution
{
    [Bindable(true)]
    public class SuppressAttributeNotificationsExecutionOption : ExecutionOption
    {
        public static class Names
        {
            public const string SuppressAttributeNotifications = nameof(SuppressAttributeNotifications);
        }

        public SuppressAttributeNotificationsExecutionOption() : base(Names.SuppressAttributeNotifications) { }

        public SuppressAttributeNotificationsExecutionOption(PropertyCollection properties) : base(properties) { }
    }
}
