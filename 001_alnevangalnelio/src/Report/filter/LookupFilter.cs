/*
 * A text-typed filter that carries a list of allowed values as well as data sources. The Values
 * list is rebuilt from a stored Values collection after the base filter state is restored, or
 * created by the first Value call. Until then, Values() returns the shared empty list.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class LookupFilter : Filter<LookupFilter>
    {
        private ValueCollection _values;

        public IOrdered<Value> Values()
        {
            return _values ?? OrderedHelper<Value>.Empty;
        }

        /// <summary>
        /// Returns LookupFilter directly rather than through the generic base, so it chains with
        /// the inherited fluent setters.
        /// </summary>
        public LookupFilter Value(Value value)
        {
            if (_values == null) { _values = new ValueCollection(Properties.New("Values")); }

            _values.Add(value);
            return this;
        }

        public LookupFilter()
            : base(Names.Lookup)
        {
        }

        public LookupFilter(PropertyCollection properties)
            : base(properties)
        {
        }

        public override EntityAttributeDataType DataType()
        {
            return EntityAttributeDataType.Text;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var valuesPropertyCollection = Properties.Properties("Values");
            if (valuesPropertyCollection != null) { _values = new ValueCollection(valuesPropertyCollection); }
        }

        internal static class Names
        {
            public const string Lookup = "Lookup";
        }
    }
}
