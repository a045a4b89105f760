/*
 * Dimension subtype named "String" with no members of its own; DimensionCollection matches that
 * name to recreate it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class StringDimension : Dimension
    {
        public StringDimension() : base(Names.String) { }
        public StringDimension(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string String = "String";
        }
    }
}
