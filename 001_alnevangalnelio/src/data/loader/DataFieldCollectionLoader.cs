using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Provides the methods to serialize/deserialize the whole DataFieldCollection structure from XML to C# object and verse versa.
    /// </summary>
    public class DataFieldCollectionLoader : LoaderBase<DataFieldCollection>
    {
        /// <summary>
        /// The same name is given for both the singular and plural XML names, so the collection
        /// element is "DataFields" either way.
        /// </summary>
        public DataFieldCollectionLoader() : base(DataFieldCollectionXml.DataFields, DataFieldCollectionXml.DataFields) { }

        public DataFieldCollectionLoader(SessionInstance session) : base(DataFieldCollectionXml.DataFields, DataFieldCollectionXml.DataFields, session) { }

        /// <summary>
        /// Lets subclasses choose other element names.
        /// </summary>
        protected DataFieldCollectionLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) { }

        /// <summary>
        /// Convert from XML structure to DataFieldCollection.
        /// </summary>
        /// <param name="dataFieldsCollectionXml">DataFieldsCollection Xml structure need to be deserialize.</param>
        /// <param name="dataFieldCollection">Instance of DataFieldCollection need to fill into properly.</param>
        protected override void createFromXml(XElement dataFieldsCollectionXml, DataFieldCollection dataFieldCollection)
        {
            // Only direct children named DataField are read; any other element is skipped without
            // error.
            IEnumerable<XElement> dataFieldXmlCollection = dataFieldsCollectionXml.Elements(DataFieldCollectionXml.DataField);

            foreach (XElement dataFieldXml in dataFieldXmlCollection)
            {
                // The element's text is stored as is; an empty element adds an empty string, and
                // duplicates are kept in order.
                dataFieldCollection.Add(dataFieldXml.Value);
            }
        }

        /// <summary>
        /// Convert from C# object DataFieldCollection into correct XML structure.
        /// </summary>
        /// <param name="dataFieldCollection">DataFieldCollection object content need to serialize.</param>
        /// <param name="dataFieldCollectionXml">An corresponding XElement of DataFieldCollection holds all of its information.</param>
        protected override void createXml(DataFieldCollection dataFieldCollection, XElement dataFieldCollectionXml)
        {
            // Writes one DataField element per entry, in collection order, which mirrors
            // createFromXml.
            foreach (string dataField in dataFieldCollection)
            {
                XElement dataFieldXml = new XElement(DataFieldCollectionXml.DataField);
                dataFieldXml.Value = dataField;
                dataFieldCollectionXml.Add(dataFieldXml);
            }
        }
    }
}
