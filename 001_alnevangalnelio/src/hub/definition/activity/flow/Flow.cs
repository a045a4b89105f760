/*
 * Ordered collection of flow items named Flow; Item.Create picks the concrete item type for each
 * stored entry.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;

    public class Flow : PropertiedCollection<Item>
    {
        private static class Names
        {
            public const string Flow = "Flow";
        }

        public Flow() : base(Names.Flow, Item.Create)
        {
        }

        public Flow(PropertyCollection properties) : base(properties, Item.Create)
        {
        }
    }
}
