/*
 * Stores Page items in a PropertiedCollection, passing createPage as the factory that wraps each
 * PropertyCollection in a Page, whether the collection is created by name or from existing
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    public class PageCollection : PropertiedCollection<Page>
    {
        public PageCollection(string name) : base(name, createPage) { }
        public PageCollection(PropertyCollection properties) : base(properties, createPage) { }

        private static Page createPage(PropertyCollection properties)
        {
            return new Page(properties);
        }

    }
}
