/*
 * Maps an Index to and from an Index XML element by reading and writing its Attribute, Columns and
 * Include strings. It derives from LoaderBase instead of AppResourceLoaderBase, and neither method
 * calls a base implementation, so these three strings are all this loader handles.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
    public class IndexLoader : LoaderBase<Index>
    {
        public IndexLoader() : base("Index", "Indexes")
        {
        }

        protected override void createFromXml(XElement indexXml, Index index)
        {
            index.Attribute = indexXml.GetString("Attribute");
            index.Columns = indexXml.GetString("Columns");
            index.Include = indexXml.GetString("Include");
        }

        protected override void createXml(Index index, XElement indexXml)
        {
            indexXml.SetValue("Attribute", index.Attribute);
            indexXml.SetValue("Columns", index.Columns);
            indexXml.SetValue("Include", index.Include);
        }
    }
}
