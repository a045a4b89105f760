/*
 * Typed collection of column groups; its factory accepts only children named "ColumnGroup" and
 * throws NotImplementedException for any other element name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class ColumnGroupDefinitionCollection : PropertiedCollection<ColumnGroupDefinition>
    {
        public ColumnGroupDefinitionCollection(string name)
            : base(name, ColumnGroupDefinition.createColumnGroupDefinition)
        {
        }

        public ColumnGroupDefinitionCollection(PropertyCollection properties)
            : base(properties, ColumnGroupDefinition.createColumnGroupDefinition)
        {
        }
    }
}
