/*
 * Carries a single design management command, stored as an enum entry in the directive's
 * properties.
 */
using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DesignManagementDirective : Directive
    {
        private static class Names
        {
            public const string DesignManagement = "DesignManagement";
            public const string Command = "Command";
        }

        public DesignManagementDirective()
            : base(Names.DesignManagement)
        {
        }

        public DesignManagementDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public DesignManagementCommand Command()
        {
            // ApplyFileNameNomenclature is the fallback passed to EnumOrDefault. The setter takes
            // the enum value itself rather than a string.
            return Properties.EnumOrDefault(Names.Command, DesignManagementCommand.ApplyFileNameNomenclature);
        }

        public DesignManagementDirective Command(DesignManagementCommand command)
        {
            Properties.Enum(Names.Command, command);

            return this;
        }
    }
}
