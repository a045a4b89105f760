/*
 * One input sheet of a custom importer: a name, the first row that holds data, and a list of
 * mappings from data fields to column references kept in a "Mappings" child node. The mapping
 * collection is created on the first Mapping call and rebuilt from the stored node in
 * onPropertiesSet. Until either happens, Mappings returns an empty sequence.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfigInputSheet : Propertied
    {
        public static class Names
        {
            public const string Mappings = "Mappings";
        }

        private PropertiedCollection<ImporterSheetMapping> _mappings;

        public ImporterConfigInputSheet(string name) : base(name)
        {
        }

        public ImporterConfigInputSheet(property.PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return this.Properties.String("Name");
        }

        public ImporterConfigInputSheet Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Stored as an int property named "FirstDataRow". The class sets no range on it, so
        /// callers decide whether rows count from zero or one.
        /// </summary>
        [Bindable(true)]
        public int FirstDataRow()
        {
            return this.Properties.Int("FirstDataRow");
        }

        public ImporterConfigInputSheet FirstDataRow(int value)
        {
            this.Properties.Int("FirstDataRow", value);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<ImporterSheetMapping> Mappings()
        {
            return _mappings ?? Enumerable.Empty<ImporterSheetMapping>();
        }

        public ImporterConfigInputSheet Mapping(ImporterSheetMapping mapping)
        {
            // The node name passed here is the literal "Mappings", which equals Names.Mappings,
            // and onPropertiesSet reads the same key.
            if(_mappings == null) _mappings = new PropertiedCollection<ImporterSheetMapping>(Properties.New("Mappings"));
            _mappings.Add(mapping);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var mappingsProperty = this.Properties.Properties("Mappings");
            if (mappingsProperty != null)
            {
                _mappings = new PropertiedCollection<ImporterSheetMapping>(mappingsProperty);
            }
        }
    }
}
