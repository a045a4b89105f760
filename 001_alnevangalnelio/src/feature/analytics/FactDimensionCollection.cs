/*
 * Typed collection of fact dimensions whose factory accepts only the property name "Dimension" and
 * returns null for anything else.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class FactDimensionCollection : PropertiedCollection<FactDimension>
    {
        public FactDimensionCollection() : base(Names.Dimensions, createDimensions) { }
        public FactDimensionCollection(PropertyCollection properties) : base(properties, createDimensions) { }

        private static FactDimension createDimensions(PropertyCollection properties)
        {
            // Matches FactDimension.Names.Dimension, the name the parameterless FactDimension
            // constructor uses.
            if (properties.PropertyName == FactDimension.Names.Dimension)
            {
                return new FactDimension(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Dimensions = "Dimensions";
        }
    }
}
