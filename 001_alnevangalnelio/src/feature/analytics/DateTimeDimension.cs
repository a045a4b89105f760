/*
 * Dimension subtype named "DateTime"; DimensionCollection matches that name to recreate a
 * DateTimeDimension from loaded properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class DateTimeDimension : Dimension
    {
        public DateTimeDimension() : base(Names.DateTime) { }
        public DateTimeDimension(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string DateTime = "DateTime";
        }
    }
}
