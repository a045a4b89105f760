/*
 * An action holding one string command under the Command key. New instances are named
 * CashflowForecast, the case the action collection maps to this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class CashflowForecastAction : Action
    {
        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        /// <summary>
        /// The store parameter is the command text, saved unchanged under Command.
        /// </summary>
        public CashflowForecastAction Command(string store)
        {
            Properties.String(Names.Command, store);
            return this;
        }

        public CashflowForecastAction()
            : base(Names.CashflowForecast)
        {
        }

        public CashflowForecastAction(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string CashflowForecast = "CashflowForecast";
            public const string Command = "Command";
        }
    }
}
