/*
 * One output sheet of a custom importer: a name and a list of columns kept in a "Columns" child
 * node. Each column pairs a column name with a data field and an optional transformation name. The
 * column collection is created on the first Column call and rebuilt from the stored node in
 * onPropertiesSet, and Columns returns an empty sequence until then.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfigOutputSheet : Propertied
    {
        public static class Names
        {
            public const string Columns = "Columns";
        }

        /// <summary>
        /// Null until a column is added or a loaded collection holds a "Columns" node.
        /// </summary>
        private PropertiedCollection<ImporterSheetColumn> _columns;

        public ImporterConfigOutputSheet(string name) : base(name)
        {
        }

        public ImporterConfigOutputSheet(property.PropertyCollection properties) :
            base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return this.Properties.String("Name");
        }

        public ImporterConfigOutputSheet Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<ImporterSheetColumn> Columns()
        {
            return _columns ?? Enumerable.Empty<ImporterSheetColumn>();
        }

        public ImporterConfigOutputSheet Column(ImporterSheetColumn column)
        {
            if(_columns == null) _columns = new PropertiedCollection<ImporterSheetColumn>(Properties.New("Columns"));
            _columns.Add(column);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var columnsProperty = this.Properties.Properties("Columns");
            if (columnsProperty != null)
            {
                _columns = new PropertiedCollection<ImporterSheetColumn>(columnsProperty);
            }
        }
    }
}
