/*
 * Abstract base for flow items, holding a set name and an optional return block. The return block
 * is cached in a protected field beside its Return child. Create acts as the factory for Flow,
 * choosing the subclass from each collection's property name.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;

    public abstract class Item : Propertied
    {
        protected ItemReturn _return;

        public Item(string name) : base(name)
        {
        }

        public Item(PropertyCollection properties) : base(properties)
        {
        }

        public string Set()
        {
            return Properties.String("Set");
        }

        public Item Set(string set)
        {
            Properties.String("Set", set);
            return this;
        }

        public ItemReturn Return()
        {
            return _return;
        }

        public Item Return(ItemReturn @return)
        {
            Properties.Properties("Return", @return == null ? null : @return.Properties);
            _return = @return;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties("Return");
            if (p != null)
            {
                _return = new ItemReturn(p);
            }
        }

        public static Item Create(PropertyCollection properties)
        {
            // A collection named Iterate becomes an IterateItem and one named DataQuery a
            // DataQueryItem; any other name not matched below returns null.
            switch (properties.PropertyName)
            {
                case IterateItem.Names.Iterate:
                    return new IterateItem(properties);
                case DataQueryItem.Names.DataQuery:
                    return new DataQueryItem(properties);
                case DataQueryItem.Names.Set:
                    // For a collection named Set, the Name value is copied into the Set key before
                    // wrapping, so DataQueryItem.Name(), which reads Set, finds it.
                    properties.String(DataQueryItem.Names.Set, properties.String("Name"));
                    return new DataQueryItem(properties);
            }

            return null;
        }
    }
}
