/*
 * Carries a single Command string for a cashflow forecast directive, stored in its property
 * collection. The parameterless constructor names the directive "CashflowForecast".
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class CashflowForecastDirective : Directive
    {
        /// <summary>
        /// Returns the stored command text as it is; this class does not interpret it.
        /// </summary>
        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        public CashflowForecastDirective Command(string command)
        {
            Properties.String(Names.Command, command);
            return this;
        }


        public CashflowForecastDirective() : base(Names.CashflowForecast)
        {
        }

        public CashflowForecastDirective(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string CashflowForecast = "CashflowForecast";
            public const string Command = "Command";
        }
    }
}
