/*
 * Base for the typed values a DataFilterItem compares against, stored as properties under the
 * subclass's class name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public abstract class FilterValue : Propertied
    {
        protected FilterValue(string name) : base(name)
        {
        }

        protected FilterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Maps a stored property set back to its value class by comparing PropertyName with the
        /// class names the parameterless subclass constructors pass to the base; an unknown name
        /// returns null. A new value class needs a case here, or stored values of that kind load as
        /// null.
        /// </summary>
        public static FilterValue Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case nameof(BoolFilterValue):
                    return new BoolFilterValue(properties);

                case nameof(DateTimeFilterValue):
                    return new DateTimeFilterValue(properties);

                case nameof(StringFilterValue):
                    return new StringFilterValue(properties);

                case nameof(IntegerFilterValue):
                    return new IntegerFilterValue(properties);

                case nameof(DoubleFilterValue):
                    return new DoubleFilterValue(properties);

                case nameof(LookupFilterValue):
                    return new LookupFilterValue(properties);

                case nameof(EntityFilterValue):
                    return new EntityFilterValue(properties);
            }

            return null;
        }
    }
}
