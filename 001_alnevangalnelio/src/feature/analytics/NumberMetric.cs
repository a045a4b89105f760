/*
 * Metric subtype named "Number" with no members of its own; MetricCollection matches that name to
 * recreate it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class NumberMetric : Metric
    {
        public NumberMetric() : base(Names.Number) { }
        public NumberMetric(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Number = "Number";
        }
    }
}
