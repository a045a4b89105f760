/*
 * Builds the expression class named by a stored node: "Count" or "Sum". Any other name yields
 * null, which the callers' collections receive as that entry.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.feed.expression
{
    public static class ExpressionFactory 
    {
        public static Expression Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Count": return new Count(properties);
                case "Sum": return new Sum(properties);
            }

            return null;
        }
    }
}
