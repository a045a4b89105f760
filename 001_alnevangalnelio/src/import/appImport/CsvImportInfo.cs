using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace alnevan.galnelio.import.appImport
{
    /// <summary>
    /// Describes the data for an import field.
    /// </summary>
    public class ImportFieldData
    {
        #region properties

        /// <summary>
        /// Gets or sets the name of the field, relative to the application's data entity definition.
        /// Ex: Lab/AssayName
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the default column name that will contain values for this field.  If this is empty,
        /// the name of this ImportField will be used.
        /// </summary>
        public String DefaultColumn { get; set; }

        #endregion properties
    }

    /// <summary>
    /// Stores the CSV field list inside the base record's ImplementationValues string, as JSON.
    /// </summary>
    public class CsvImportInfo : ImportInfo
    {
        #region properties

        /// <summary>
        /// Gets or sets the fields that describe the import.
        /// </summary>
        public List<ImportFieldData> Fields { get; set; }

        #endregion properties


        #region constructors

        /// <summary>
        /// Constructs a new, empty instance.
        /// </summary>
        public CsvImportInfo() { }

        /// <summary>
        /// Constructs a new instance that encapsulates the given import info.
        /// </summary>
        /// <param name="data">An ImportInfo instance that contains basic import information.</param>
        public CsvImportInfo(ImportInfo data) : base(data) { }

        #endregion constructors

        #region protectedmethods

        /// <summary>
        /// A null or empty field list saves as null, not as "[]". On reload it therefore gives a
        /// null Fields, not an empty list.
        /// </summary>
        protected override String fillImplementationValues()
        {
            if (Fields == null || !Fields.Any()) return null;

            // Also updates this instance's ImplementationValues, not only the returned value.
            ImplementationValues = JsonConvert.SerializeObject(Fields);
            return ImplementationValues;
        }

        protected override void fillAdditionalData(String implementationValues)
        {
            // Null or empty values leave Fields null.
            if (!String.IsNullOrEmpty(implementationValues))
            {
                Fields = JsonConvert.DeserializeObject<List<ImportFieldData>>(ImplementationValues);
            }
        }
        #endregion protectedmethods
    }
}
