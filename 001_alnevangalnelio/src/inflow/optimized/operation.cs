/*
 * Abstract base for optimized inflow operations, built either from a new named property collection
 * or from an existing one.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized
{
    public abstract class Operation :Propertied
    {
        public Operation(string name) : base(name)
        {
        }

        public Operation(PropertyCollection properties) : base(properties)
        {
        }
    }
}
