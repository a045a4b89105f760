/*
 * Holds one named string entry of a named bag: the bag name, the item name and a string value.
 * Each is stored under its own key in the property data, and the fluent setters return the item
 * for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class ViewBagItem : Propertied
    {
        public string Bag()
        {
            return Properties.String(Names.Bag);
        }

        public ViewBagItem Bag(string value)
        {
            Properties.String(Names.Bag, value);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ViewBagItem Name(string value)
        {
            Properties.String(Names.Name, value);
            return this;
        }

        public string StringValue()
        {
            // Read straight from the property data; nothing here converts or checks it.
            return Properties.String(Names.StringValue);
        }

        public ViewBagItem StringValue(string value)
        {
            Properties.String(Names.StringValue, value);
            return this;
        }

        /// <summary>
        /// New items are rooted under the "ViewBagItem" name.
        /// </summary>
        public ViewBagItem() : base(Names.ViewBagItem) { }

        public ViewBagItem(PropertyCollection properties) : base(properties) { }


        private static class Names
        {
            public const string ViewBagItem = "ViewBagItem";
            public const string Bag = "Bag";
            public const string Name = "Name";
            public const string StringValue = "StringValue";
        }
    }
}
