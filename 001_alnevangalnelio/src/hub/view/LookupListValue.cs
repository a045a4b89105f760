/*
 * Describes one entry of a lookup list: key field, value, label, display order and parent value,
 * each stored as a property entry. ToEntityData copies part of the entry into an EntityData record
 * of a fixed entity type.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class LookupListValue : Propertied
    {
        /// <summary>
        /// The root name reuses the "Value" constant, which is also the key of the Value property.
        /// </summary>
        public LookupListValue() : base(Names.Value) { }

        public LookupListValue(PropertyCollection properties) : base(properties) { }

        public string KeyField()
        {
            return Properties.String(Names.KeyField);
        }

        public LookupListValue KeyField(string keyField)
        {
            Properties.String(Names.KeyField, keyField);
            return this;
        }

        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public LookupListValue Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LookupListValue Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public int DisplayOrder()
        {
            // An absent order reads as 0, the same as a stored 0.
            return Properties.IntOrDefault(Names.DisplayOrder, 0).GetValueOrDefault();
        }

        public LookupListValue DisplayOrder(int displayOrder)
        {
            Properties.Int(Names.DisplayOrder, displayOrder);
            return this;
        }

        public string ParentValue()
        {
            return Properties.String(Names.ParentValue);
        }

        public LookupListValue ParentValue(string parentValue)
        {
            Properties.String(Names.ParentValue, parentValue);
            return this;
        }

        public EntityData ToEntityData()
        {
            // Only value, label and display order are copied; the key field and parent value are
            // left out of the record.
            return new EntityData("alnevan_Core.alnevan_LookupListValue")
                .String(Names.Value, Value())
                .String(Names.Label, Label())
                .Integer(Names.DisplayOrder, DisplayOrder());
        }

        private static class Names
        {
            public const string KeyField = "KeyField";
            public const string Value = "Value";
            public const string Label = "Label";
            public const string DisplayOrder = "DisplayOrder";
            public const string ParentValue = "ParentValue";
        }
    }
}
