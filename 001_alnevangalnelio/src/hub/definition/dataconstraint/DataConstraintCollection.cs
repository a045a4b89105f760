/*
 * Rebuilds stored constraints as their concrete types. "Unique" is the only child name recognised;
 * a child with any other PropertyName makes the factory return null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dataconstraint
{
	public class DataConstraintCollection : PropertiedCollection<DataConstraint>
	{
		public DataConstraintCollection (string collectionName)
			:base(collectionName, createDataConstraint) {

		}

		public DataConstraintCollection (PropertyCollection properties)
			:base (properties, createDataConstraint) {

		}

        static DataConstraint createDataConstraint(PropertyCollection properties)
        {
            if (properties.PropertyName == "Unique")
                return new UniqueDataConstraint(properties);

            return null;
        }
	}
}
