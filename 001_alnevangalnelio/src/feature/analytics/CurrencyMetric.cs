/*
 * Metric subtype whose only distinct feature is its property name "Currency", which
 * MetricCollection matches to rebuild it as a CurrencyMetric.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class CurrencyMetric : Metric
    {
        public CurrencyMetric() : base(Names.Currency) { }
        public CurrencyMetric(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Currency = "Currency";
        }
    }
}
