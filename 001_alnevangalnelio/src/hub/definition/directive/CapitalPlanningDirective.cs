/*
 * Carries a single Command string for a capital planning directive, stored in its property
 * collection. The parameterless constructor names the directive "CapitalPlanning".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class CapitalPlanningDirective : Directive
    {

        /// <summary>
        /// Returns the stored command text as it is; this class does not interpret it.
        /// </summary>
        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        public CapitalPlanningDirective Command(string command)
        {
            Properties.String(Names.Command, command);
            return this;
        }


        public CapitalPlanningDirective() : base(Names.CapitalPlanning)
        {
        }

        public CapitalPlanningDirective(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string CapitalPlanning = "CapitalPlanning";
            public const string Command = "Command";
        }
    }
}
