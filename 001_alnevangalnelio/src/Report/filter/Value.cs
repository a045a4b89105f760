/*
 * Abstract base for lookup-filter values. Create turns a stored property collection into a
 * TextValue when its PropertyName is Text, and returns null for any other name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public abstract class Value : Propertied
    {
        public Value(string name) : base(name)
        {
        }

        public Value(PropertyCollection properties) : base(properties)
        {
        }

        public static Value Create(PropertyCollection properties)
        {
            if (properties.PropertyName == TextValue.Names.Text)
            {
                return new TextValue(properties);
            }

            return null;
        }
    }
}
