/*
 * Collects operations stored under an Operations property and turns each child property collection
 * into a typed operation by its property name. Both constructors pass createOperation to the base
 * as the factory.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.inflow.optimized.map;

namespace alnevan.galnelio.inflow.optimized
{
    public class OperationCollection : PropertiedCollection<Operation>
    {
        // PROPERTY NAME

        private static class Names
        {
            public const string Operations = "Operations";
        }

        // CONSTRUCTOR - DEFAULT

        public OperationCollection() :
            base(Names.Operations, createOperation) { }
    
        // CONSTRUCTOR - COPY

        public OperationCollection(PropertyCollection properties) :
            base(properties, createOperation) { }

        // METHOD - CREATE OPERATION

        private static Operation createOperation(PropertyCollection properties)
        {
            // Only the names Map and Persist produce operations. The switch matches case exactly,
            // so "map" or any other name returns null.
            switch(properties.PropertyName)
            {
                // Map
                case "Map":
                    return new MapOperation(properties);

                // Persist
                case "Persist":
                    return new PersistOperation(properties);
            }
            
            return null;
        }
    }
}
