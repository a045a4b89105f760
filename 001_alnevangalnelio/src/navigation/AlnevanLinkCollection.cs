using alnevan.galnelio.property;

namespace alnevan.galnelio.navigation
{
    /// <summary>
    /// Collection that rebuilds the right link subclass from stored properties, keyed on each
    /// entry's property name.
    /// </summary>
    public class AlnevanLinkCollection : PropertiedCollection<AlnevanLink>
    {
        private static class Names
        {
            public static string AlnevanLinks = "AlnevanLinks";
        }

        public AlnevanLinkCollection(string name) : base(name, createAlnevanLink) { }

        public AlnevanLinkCollection(PropertyCollection properties) : base(properties, createAlnevanLink) { }

        /// <summary>
        /// An unknown property name yields null rather than a plain AlnevanLink, so a new link type
        /// must be added to this switch.
        /// </summary>
        private static AlnevanLink createAlnevanLink(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case AlnevanPageLink.Names.AlnevanPageLink:
                    return new AlnevanPageLink(properties);
                case AlnevanFileLink.Names.AlnevanFileLink:
                    return new AlnevanFileLink(properties);
                case AlnevanURILink.Names.AlnevanURILink:
                    return new AlnevanURILink(properties);
                default:
                    break;
            }
            return null;
        }
    }
}
