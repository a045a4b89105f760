/*
 * One column of an importer output sheet, stored as three string properties: the column's name,
 * the data field it is tied to, and the name of a transformation. All three accessors read and
 * write the property collection directly. The setters return this, so a column can be built in one
 * chained expression.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterSheetColumn : Propertied
    {
        public ImporterSheetColumn(string name) : base(name)
        {
        }

        public ImporterSheetColumn(property.PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public ImporterSheetColumn Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string DataField()
        {
            return Properties.String("DataField");
        }

        public ImporterSheetColumn DataField(string name)
        {
            Properties.String("DataField", name);
            return this;
        }

        [Bindable(true)]
        public string Transformation()
        {    
            return Properties.String("Transformation");
        }

        public ImporterSheetColumn Transformation(string name)
        {
            Properties.String("Transformation", name);
            return this;
        }

        /// <summary>
        /// There are no cached children to rebuild, so only the base step runs.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
