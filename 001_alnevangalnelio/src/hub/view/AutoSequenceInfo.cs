/*
 * Holds the sequence setup for one entity definition: the definition name plus an ordered list of
 * attribute descriptions. The list is created on the first add through
 * createAutoSequenceAttributeInfo, or rebuilt in onPropertiesSet from stored data. Reading it
 * before either happens yields an empty ordered list rather than null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class AutoSequenceInfo : Propertied
    {
        private AutoSequenceAttributeInfoCollection _attributes;
        private void createAutoSequenceAttributeInfo()
        {
            // The guard makes sure the list is created only once, so every add lands in the same
            // child collection.
            if (_attributes == null)
            {
                _attributes = new AutoSequenceAttributeInfoCollection(Properties.New(Names.Attributes));
            }
        }

        public IOrdered<AutoSequenceAttributeInfo> Attributes()
        {
            return _attributes ?? OrderedHelper<AutoSequenceAttributeInfo>.Empty;
        }

        public AutoSequenceInfo Attributes(AutoSequenceAttributeInfo attributeInfo)
        {
            createAutoSequenceAttributeInfo();
            // Appends, so a second call adds another attribute rather than replacing the first
            // one.
            _attributes.Add(attributeInfo);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public AutoSequenceInfo EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public AutoSequenceInfo() : base(Names.AutoSequenceInfo) { }

        public AutoSequenceInfo(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Without this rebuild, Attributes() would report an empty list for data loaded from
            // properties.
            var atts = Properties.Properties(Names.Attributes);
            if (atts != null)
            {
                _attributes = new AutoSequenceAttributeInfoCollection(atts);
            }
        }

        private static class Names
        {
            public const string AutoSequenceInfo = "AutoSequenceInfo";
            public const string Attributes = "Attributes";
            public const string EntityDef = "EntityDef";
        }
    }
}
