/*
 * An action holding one string command under the Command key. New instances are named
 * CapitalPlanning, which is how the action collection recognizes this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class CapitalPlanningAction : Action
    {
        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        /// <summary>
        /// The parameter named store carries the command text and is stored as given.
        /// </summary>
        public CapitalPlanningAction Command(string store)
        {
            Properties.String(Names.Command, store);
            return this;
        }

        public CapitalPlanningAction()
            : base(Names.CapitalPlanning)
        {
        }

        public CapitalPlanningAction(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string CapitalPlanning = "CapitalPlanning";
            public const string Command = "Command";
        }
    }
}
