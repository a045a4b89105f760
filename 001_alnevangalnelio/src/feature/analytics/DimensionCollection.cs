/*
 * Typed collection of dimensions that turns each nested property collection back into the matching
 * Dimension subtype.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class DimensionCollection : PropertiedCollection<Dimension>
    {
        public DimensionCollection() : base(Names.Dimensions, createDimension) { }
        public DimensionCollection(PropertyCollection properties) : base(properties, createDimension) { }

        private static Dimension createDimension(PropertyCollection properties)
        {
            // Dispatches on the property name each subtype passes to its base constructor; for
            // example "String" yields a StringDimension, and any unlisted name returns null.
            switch (properties.PropertyName)
            {
                case DateTimeDimension.Names.DateTime:
                    return new DateTimeDimension(properties);
                case StringDimension.Names.String:
                    return new StringDimension(properties);
                case EntityDimension.Names.Entity:
                    return new EntityDimension(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Dimensions = "Dimensions";
        }
    }
}
