/*
 * CSV import that keeps its field list as a child "Fields" property collection. That collection is
 * wrapped in an ImportFieldCollection, which is created on the first Field call or rebuilt from
 * stored properties in onPropertiesSet.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using Newtonsoft.Json;

namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes a CSV import.
    /// </summary>
    public class CsvImport : Import
    {
        #region member data

        private ImportFieldCollection _importFields;

        #endregion member data


        #region constructors

        public CsvImport()
            : base("Import")
        {
            // Marks the new import as CSV, so createImport turns it back into a CsvImport when it
            // is reloaded from properties.
            Type(ImportType.Csv);
        }
        public CsvImport(PropertyCollection propertyCollection)
            : base(propertyCollection)
        {
        }
        #endregion constructors


        #region public methods
        [Bindable(true)]
        public IOrdered<ImportField> Fields()
        {
            // Returns a shared empty ordered list before any field exists, so callers never get
            // null.
            return _importFields ?? OrderedHelper<ImportField>.Empty;
        }

        public CsvImport Field(ImportField importField)
        {
            if (_importFields == null)
            {
                // Creates the child collection through Properties.New, so added fields are stored
                // in this import's properties and come back on reload.
                _importFields = new ImportFieldCollection(Properties.New("Fields"));
            }
            _importFields.Add(importField);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            //Fields
            var fields = Properties.Properties("Fields");
            if (fields != null)
            {
                _importFields = new ImportFieldCollection(fields);
            }
        }
        #endregion public methods
    }
}
