/*
 * Converts a DataStore to and from XML. The base loader handles the shared resource fields. Then
 * each Table child of a Tables element is built through TableLoader and appended in document
 * order. On writing, the tables go under a Tables element only when there is at least one.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.datastore.loader
{
    public class DataStoreLoader : AppResourceLoaderBase<DataStore>
    {
        public DataStoreLoader()
            : base("DataStore", "DataStore")
        {
        }

        protected override void createFromXml(XElement dataStoreXml, DataStore dataStore)
        {
            base.createFromXml(dataStoreXml, dataStore);

            var tablesXml = dataStoreXml.Element("Tables");
            if (tablesXml != null)
            {
                var tableLoader = new TableLoader();
                foreach (var tableXml in tablesXml.Elements("Table"))
                {
                    // Adds to the list the DataStore constructor created, so no null check is
                    // needed here.
                    dataStore.Tables.Add(tableLoader.CreateFromXml(tableXml));
                }
            }
        }

        protected override void createXml(DataStore dataStore, XElement dataStoreXml)
        {
            base.createXml(dataStore, dataStoreXml);

            if (dataStore.Tables != null && dataStore.Tables.Any())
            {
                var tablesXml = new XElement("Tables");
                var tableLoader = new TableLoader();

                foreach (var table in dataStore.Tables)
                {
                    tablesXml.Add(tableLoader.CreateXml(table));
                }

                // The Tables element is attached only after all its children are built.
                dataStoreXml.Add(tablesXml);
            }
        }

    }
}
