/*
 * Describes a named lookup list: label, an optional dynamic flag, scope, a configuration-disabled
 * flag and an ordered set of values. The values live in a LookupListValueCollection that is
 * created on the first Value(...) call or rebuilt in onPropertiesSet from stored data. Until then,
 * Values() returns an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupList : Propertied
    {
        private LookupListValueCollection _values;

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LookupList Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public LookupList Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        /// <summary>
        /// Three-state result: null when no flag is stored, so an absent flag differs from false
        /// here.
        /// </summary>
        public bool? IsDynamic()
        {
            return Properties.BoolOrDefault("IsDynamic", null);
        }

        public LookupList IsDynamic(bool? isDynamic)
        {
            Properties.Bool("IsDynamic", isDynamic, null);
            return this;
        }

        public LookupListScope? Scope()
        {
            return Properties.EnumOrNull<LookupListScope>("Scope");
        }

        public LookupList Scope(LookupListScope scope)
        {
            Properties.Enum("Scope", scope);
            return this;
        }

        public bool ConfigurationDisabled()
        {
            // Reads an absent flag as false, unlike IsDynamic, which keeps the null.
            return Properties.BoolOrDefault("ConfigurationDisabled", false).GetValueOrDefault();
        }

        public LookupList ConfigurationDisabled(bool configurationDisabled)
        {
            Properties.Bool("ConfigurationDisabled", configurationDisabled, null);
            return this;
        }

        public IEnumerable<LookupListValue> Values()
        {
            return _values ?? Enumerable.Empty<LookupListValue>();
        }

        public LookupList Value(LookupListValue value)
        {
            if (_values == null)
            {
                _values = new LookupListValueCollection(Properties.New(Names.Values));
            }
            // Each call appends one value to the same child collection.
            _values.Add(value);
            return this;
        }

        public LookupList() : base(Names.LookupList) { }

        public LookupList(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Without this rebuild, Values() would be empty for a list loaded from properties.
            var values = Properties.Properties(Names.Values);
            if (values != null)
            {
                _values = new LookupListValueCollection(values);
            }
        }

        private static class Names
        {
            public const string LookupList = "LookupList";
            public const string Name = "Name";
            public const string Values = "Values";
        }
    }
}
