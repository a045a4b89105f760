/*
 * Describes one table index as three strings: attribute, columns and include. IndexLoader reads
 * them from XML and writes them back, and the copy constructor copies all three.
 */
namespace alnevan.galnelio.datastore
{
    public class Index
    {
        public string Attribute { get; set; }
        public string Columns { get; set; }
        public string Include { get; set; }

        public Index()
        {
        }

        public Index(Index index)
        {
            Attribute = index.Attribute;
            Columns = index.Columns;
            Include = index.Include;
        }
    }
}
