/*
 * Typed collection of Operation entries, either started empty under a given name or wrapped around
 * existing properties; createOperation turns each stored entry into an Operation.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    public class OperationCollection : PropertiedCollection<Operation>
    {
        public OperationCollection(string collectionName)
            : base(collectionName, createOperation)
        {
        }

        public OperationCollection(PropertyCollection properties)
            : base(properties, createOperation)
        {
        }

        private static Operation createOperation(PropertyCollection properties)
        {
            return new Operation(properties);
        }
    }
}
