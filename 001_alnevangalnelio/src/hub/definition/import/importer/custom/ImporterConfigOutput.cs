/*
 * Output side of a custom importer configuration: the name of the import definition to use and a
 * list of output sheets kept in a "Sheets" child node. The sheet collection is created on the
 * first Sheet call and rebuilt from the stored node in onPropertiesSet.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfigOutput : Propertied
    {
        private IList<ImporterConfigOutputSheet> _sheets;

        public ImporterConfigOutput(string name) : base(name)
        {
        }

        public ImporterConfigOutput(property.PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        public string ImportDef()
        {
            return this.Properties.String("ImportDef");
        }

        public ImporterConfigOutput ImportDef(string name)
        {
            this.Properties.String("ImportDef", name);
            return this;
        }

        [Bindable(true)]
        public IList<ImporterConfigOutputSheet> Sheets()
        {
            // While no sheets exist, each call returns a new empty list that is not kept. Adding
            // to it stores no sheet, so use Sheet instead.
            return _sheets ?? new List<ImporterConfigOutputSheet>();
        }

        public ImporterConfigOutput Sheet(ImporterConfigOutputSheet sheet)
        {
            if (_sheets == null) _sheets = new PropertiedCollection<ImporterConfigOutputSheet>(Properties.New("Sheets"));
            _sheets.Add(sheet);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var sheetsProperty = this.Properties.Properties("Sheets");
            if (sheetsProperty != null) {
                _sheets = new PropertiedCollection<ImporterConfigOutputSheet>(sheetsProperty);
            }    
        }
    }
}
