/*
 * Typed collection of metrics that recreates NumberMetric for the name "Number" and CurrencyMetric
 * for "Currency"; any other property name yields null.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class MetricCollection : PropertiedCollection<Metric>
    {
        public MetricCollection() : base(Names.Metrics, createMetric) { }
        public MetricCollection(PropertyCollection properties) : base(properties, createMetric) { }

        private static Metric createMetric(PropertyCollection properties)
        {
            // The abstract Metric cannot be created directly, so there is no case for a metric
            // saved under the default name "Metric".
            switch (properties.PropertyName)
            {
                case NumberMetric.Names.Number:
                    return new NumberMetric(properties);
                case CurrencyMetric.Names.Currency:
                    return new CurrencyMetric(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Metrics = "Metrics";
        }
    }
}
