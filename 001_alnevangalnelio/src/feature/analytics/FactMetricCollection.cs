/*
 * Typed collection of fact metrics whose factory recreates a FactMetric only for the property name
 * "Metric", the default name its constructor passes, and returns null otherwise.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class FactMetricCollection : PropertiedCollection<FactMetric>
    {
        public FactMetricCollection() : base(Names.Metrics, createMetric) { }
        public FactMetricCollection(PropertyCollection properties) : base(properties, createMetric) { }

        private static FactMetric createMetric(PropertyCollection properties)
        {
            if (properties.PropertyName == FactMetric.Names.Metric)
            {
                return new FactMetric(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Metrics = "Metrics";
        }
    }
}
