/*
 * Typed collection of column definitions whose item factory is
 * ColumnDefinition.createColumnDefinition, so each child becomes the subclass named by its
 * element.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class ColumnDefinitionCollection : PropertiedCollection<ColumnDefinition>
    {
        public ColumnDefinitionCollection(string name)
            : base(name, ColumnDefinition.createColumnDefinition)
        {
        }

        public ColumnDefinitionCollection(PropertyCollection properties)
            : base(properties, ColumnDefinition.createColumnDefinition)
        {

        }
    }
}
