/*
 * Declares a directive with no settings beyond those of the base directive; it is identified only
 * by the ConnectTargetRestore name, which matches its case in Directive.Create.
 */
using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ConnectTargetRestoreDirective : Directive
    {
        private static class Names
        {
            public const string ConnectTargetRestore = "ConnectTargetRestore";
        }

        public ConnectTargetRestoreDirective()
            : base(Names.ConnectTargetRestore)
        {
        }

        public ConnectTargetRestoreDirective(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
