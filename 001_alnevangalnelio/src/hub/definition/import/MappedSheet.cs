/*
 * A named sheet with an ordered list of MapField entries held under the "Fields" key. The list is
 * created when the first field is added, or rewrapped from stored data when onPropertiesSet runs.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Linq;
using System.Collections.Generic;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import
{
    public class MappedSheet : Propertied
    {
        private IOrdered<MapField> _fields;

        public static class Names
        {
            /// <summary>
            /// The constant is called DataMapping but holds "MappedSheet", and the default
            /// constructor uses it as the collection name.
            /// </summary>
            public const string DataMapping = nameof(MappedSheet);
            public const string Name = nameof(Name);
            public const string Fields = nameof(Fields);
            public const string Sheets = nameof(Sheets);
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public MappedSheet Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<MapField> Fields()
        {
            // Returns an empty sequence rather than null when no fields exist.
            return _fields ?? Enumerable.Empty<MapField>();
        }

        public MappedSheet Field(MapField field)
        {
            if (_fields == null)
            {
                // The nested "Fields" collection is created by the first added field; later calls
                // only append.
                _fields = new PropertiedCollection<MapField>(Properties.New(Names.Fields));
            }
            _fields.Add(field);
            return this;
        }

        public MappedSheet() : base(Names.DataMapping)
        {
        }

        public MappedSheet(PropertyCollection properties) : base(properties)
        {
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var collection = Properties.Properties(Names.Fields);
            // Leaves _fields as it was when no "Fields" collection is stored.
            if (collection != null)
            {
                _fields = new PropertiedCollection<MapField>(collection);
            }
        }
    }
}
