/*
 * Holds grouping header fields, building each child from its property name; "Sum" produces an
 * ItemsGroupingFieldSum.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsGroupingFieldCollection : PropertiedCollection<ItemsGroupingField>
    {
        public ItemsGroupingFieldCollection(string name)
            : base(name, createItemsGroupingField)
        { }

        public ItemsGroupingFieldCollection(PropertyCollection properties)
            : base(properties, createItemsGroupingField)
        { }

        private static ItemsGroupingField createItemsGroupingField(PropertyCollection properties)
        {
            // Only the exact name "Sum" is recognised; any other name gives null.
            switch (properties.PropertyName)
            {
                case "Sum": return new ItemsGroupingFieldSum(properties);
                default: return null;
            }
        }        
    }
}
