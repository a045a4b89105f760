using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    public class PageCollection : PropertiedCollection<Page>
    {
        public PageCollection(string name) : base(name, createStep) { }
        public PageCollection(PropertyCollection properties) : base(properties, createStep) { }

        /// <summary>
        /// Builds each page from its own property node.
        /// </summary>
        private static Page createStep(PropertyCollection properties)
        {
            return new Page(properties);
        }

    }
}
