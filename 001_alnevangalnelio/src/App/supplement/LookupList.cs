/*
 * Holds a lookup list change: a name, label and description plus an ordered set of values, all
 * stored in the property collection. The class is itself a LookupListValueCollection, yet the
 * values it exposes live in a separate collection wrapped around a "Values" child. Value creates
 * that child on first use and appends to it, and setters return this for chaining. Create picks
 * the Add or Update subclass by the collection's name and returns null for other names.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class LookupList : LookupListValueCollection
    {
        /// <summary>
        /// Null until Value first runs or onPropertiesSet finds a stored "Values" child; Values
        /// reports an empty list while it is null.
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
        public LookupList Value(LookupListValue value)
        {
            // Only the first call creates the collection, so three Value calls leave one "Values"
            // child holding three values.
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
        /// Wraps the stored "Values" child as the value collection, so values added later through
        /// Value are kept under it; it replaces any collection that Value set up earlier.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection values = Properties.Properties("Values");
            // With no stored child the field goes back to null, so Values then returns the empty
            // list.
            _values = values != null ? new LookupListValueCollection(values) : null;
        }
        /// <summary>
        /// Names are matched exactly and case-sensitively, so "Remove" or "add" yield null.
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
