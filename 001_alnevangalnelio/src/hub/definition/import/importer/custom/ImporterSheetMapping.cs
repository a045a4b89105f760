/*
 * One mapping of an importer input sheet, which pairs a data field name with a column reference;
 * both are kept as string properties. ImporterConfigInputSheet holds these in its "Mappings"
 * collection. The onPropertiesSet override only runs the base step, because there is nothing
 * cached to rebuild.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterSheetMapping : Propertied
    {
        public ImporterSheetMapping(string name) : base(name)
        {
        }

        public ImporterSheetMapping(property.PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        public string DataField()
        {
            return this.Properties.String("DataField");
        }

        public ImporterSheetMapping DataField(string value)
        {
            this.Properties.String("DataField", value);
            return this;
        }

        [Bindable(true)]
        public string ColumnReference()
        {
            return this.Properties.String("ColumnReference");
        }

        public ImporterSheetMapping ColumnReference(string value)
        {
            this.Properties.String("ColumnReference", value);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
