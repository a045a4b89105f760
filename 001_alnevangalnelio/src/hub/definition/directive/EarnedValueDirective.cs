/*
 * Directive rooted under the name EarnedValue that carries one setting, a command string under the
 * Command key, read and written through the fluent pair below.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class EarnedValueDirective : Directive
    {
        internal static class Names
        {
            public const string EarnedValue = "EarnedValue";
            public const string Command = "Command";
        }

        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        /// <summary>
        /// Returns the same instance so the setter can be chained after construction.
        /// </summary>
        public EarnedValueDirective Command(string command)
        {
            Properties.String(Names.Command, command);
            return this;
        }

        public EarnedValueDirective() : base( Names.EarnedValue ) { }
        public EarnedValueDirective(PropertyCollection properties) : base( properties ) { }
    }
}
