using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsGroupingFieldCollection : PropertiedCollection<ItemsGroupingField>
    {
        public ItemsGroupingFieldCollection(string name)
            : base(name, createAggregate)
        { }

        public ItemsGroupingFieldCollection(PropertyCollection properties)
            : base(properties, createAggregate)
        { }

        /// <summary>
        /// Only "Sum" is recognized. Any other child name produces null.
        /// </summary>
        private static ItemsGroupingField createAggregate(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Sum": return new ItemsGroupingFieldSum(properties);
                default: return null;
            }
        }        
    }
}
