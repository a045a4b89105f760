/*
 * Typed collection of ColumnRef items built through ColumnRef.createColumnRef, either empty under
 * a name or over existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class ColumnRefCollection : PropertiedCollection<ColumnRef>
    {
        public ColumnRefCollection(string name)
            : base(name, ColumnRef.createColumnRef)
        {
        }

        public ColumnRefCollection(PropertyCollection properties)
            : base(properties, ColumnRef.createColumnRef)
        {
        }
    }
}
