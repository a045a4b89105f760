/*
 * Typed collection of data selectors whose public factory recreates a LegacyDataSelector for the
 * property name "LegacyDataSelector" and returns null for any other name.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.dataselectors
{
    public class DataSelectorCollection : PropertiedCollection<DataSelector>
    {
        /// <summary>
        /// The parameterless form names the collection "DataSelector", while DataSelectors creates
        /// its own collection under "DataSelectors".
        /// </summary>
        public DataSelectorCollection() : base("DataSelector", CreateDataSelector)
        {
        }

        public DataSelectorCollection(string name) : base(name, CreateDataSelector)
        {
        }

        public DataSelectorCollection(PropertyCollection properties) : base(properties, CreateDataSelector)
        {
        }

        public static DataSelector CreateDataSelector(PropertyCollection properties)
        {
            if (properties.PropertyName == "LegacyDataSelector")
            {
                return new LegacyDataSelector(properties);
            }
            return null;
        }
    }
}
