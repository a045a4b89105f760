/*
 * An operation whose default constructor names its property collection Persist, the name
 * OperationCollection maps back to this type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized
{
    public class PersistOperation : Operation
    {
        // PROPERTY NAME

        private static class Names
        {
            public const string Persist = "Persist";
        }

        // CONSTRUCTOR - DEFAULT

        public PersistOperation() :
            base(Names.Persist) { }

        // CONSTRUCTOR - COPY

        public PersistOperation(PropertyCollection properties) :
            base(properties) { }
    }
}
