/*
 * Execution option named "AttributeNotifications" whose only setting is the DisabledEntityDefs
 * string. That name constant is the one ExecutionOption.Create matches to rebuild this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.execution
{
    [Bindable(true)]
    public class AttributeNotificationsExecutionOption : ExecutionOption
    {
        public static class Names
        {
            public const string AttributeNotifications  = nameof(AttributeNotifications);
        }

        [Bindable(true)]
        public string DisabledEntityDefs()
        {
            return Properties.String(nameof(DisabledEntityDefs));
        }

        /// <summary>
        /// No parsing or checking happens here, so the value round-trips unchanged.
        /// </summary>
        public AttributeNotificationsExecutionOption DisabledEntityDefs(string disabledEntityDefs)
        {
            Properties.String(nameof(DisabledEntityDefs), disabledEntityDefs);
            return this;
        }

        public AttributeNotificationsExecutionOption() : base(Names.AttributeNotifications) { }

        public AttributeNotificationsExecutionOption(PropertyCollection properties) : base(properties) { }
    }
}
