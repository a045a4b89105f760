/*
 * Defines a join between two sheets. Sheet and JoinSheet are stored as strings, while the field
 * pairs to match are JoinField objects in a typed collection under the "Fields" key. That
 * collection is created by the first added pair or rewrapped from stored data in onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.import
{
    public class Join : Propertied 
    {
        private IOrdered<JoinField> _fields;

        public static class Names
        {
            public const string Join = nameof(Join);
            public const string Fields = nameof(Fields);
            public const string Name = nameof(Name);
            public const string Sheet = nameof(Sheet);
            public const string JoinSheet = nameof(JoinSheet);
        }

        [Bindable(true)]
        public string Sheet()
        {
            return Properties.String(Names.Sheet);
        }

        public Join Sheet(string name)
        {
            Properties.String(Names.Sheet, name);
            return this;
        }

        [Bindable(true)]
        public string JoinSheet()
        {
            return Properties.String(Names.JoinSheet);
        }

        public Join JoinSheet(string name)
        {
            Properties.String(Names.JoinSheet, name);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<JoinField> JoinFields()
        {
            // Yields an empty sequence rather than null when no field pairs exist.
            return _fields ?? Enumerable.Empty<JoinField>();
        }

        public Join JoinField(JoinField joinField)
        {
            if (_fields == null)
            {
                // The "Fields" collection is created when the first pair is added. No item factory
                // is passed here, unlike the column collection in ImportSheet.
                _fields = new PropertiedCollection<JoinField>(Properties.New(Names.Fields));
            }
            _fields.Add(joinField);
            return this;
        }

        public Join() : base(Names.Join)
        {
        }

        public Join(PropertyCollection properties) : base(properties)
        {
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rewraps a stored "Fields" collection after the base call; when none is stored,
            // _fields keeps its earlier value.
            var fields = Properties.Properties(Names.Fields);
            if (fields != null)
            {
                _fields = new PropertiedCollection<JoinField>(fields);
            }
        }
    }
}
