using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// A lookup list change; the list is itself a value collection, and its child entries are read
    /// as values.
    /// </summary>
    public abstract class LookupList : LookupListValueCollection
    {
        /// <summary>
        /// Null until values are added or loaded, so Values returns a shared empty list instead.
        /// </summary>
        private LookupListValueCollection _values = null;

        public String Name()
        {
            return Properties.String("Name");
        }
        public LookupList Name(String name)
        {
            Properties.String("Name", name);
            return this;
        }
        public String Label()
        {
            return Properties.String("Label");
        }
        public LookupList Label(String label)
        {
            Properties.String("Label", label);
            return this;
        }
        public String Description()
        {
            return Properties.String("Description");
        }
        public LookupList Description(String description)
        {
            Properties.String("Description", description);
            return this;
        }
        public IOrdered<LookupListValue> Values()
        {
            return _values ?? OrderedHelper<LookupListValue>.Empty;
        }
        /// <summary>
        /// The first call creates a "Values" child under these properties and later calls append to
        /// it.
        /// </summary>
        public LookupList Value(LookupListValue value)
        {
            if (_values == null)
            {
                _values = new LookupListValueCollection(Properties.New("Values"));
            }
            _values.Add(value);
            return this;
        }
        public LookupList(String name) : base(name) { }
        public LookupList(PropertyCollection properties) : base(properties) {}
        /// <summary>
        /// Wraps every child collection as a value, keyed by its property name; unknown names
        /// become plain LookupListValue rather than being dropped. The new collection is named
        /// "LookupListValues" and is built apart from the stored properties, and it replaces any
        /// collection that Value set up earlier.
        /// </summary>
        protected override void onPropertiesSet()
        {
            _values = new LookupListValueCollection("LookupListValues");
            foreach (PropertyCollection values in Properties)
            {
                switch (values.PropertyName)
                {
                    case "Add":
                        _values.Add(new AddLookupListValue(values));
                        break;
                    case "Remove":
                        _values.Add(new RemoveLookupListValue(values));
                        break;
                    case "Update":
                        _values.Add(new UpdateLookupListValue(values));
                        break;
                    default:
                        _values.Add(new LookupListValue(values));
                        break;
                }
            }
        }
        /// <summary>
        /// Only "Add" and "Update" lists exist; other names give null.
        /// </summary>
        public static LookupList Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddLookupList(properties);
                case "Update":
                    return new UpdateLookupList(properties);
            }
            return null;
        }
    }
}
