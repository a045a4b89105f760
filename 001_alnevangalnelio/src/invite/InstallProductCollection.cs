using alnevan.galnelio.property;

namespace alnevan.galnelio.invite
{
    /// <summary>
    /// Collection of install products; every item is rebuilt from its property set through
    /// createInstallProduct.
    /// </summary>
    public class InstallProductCollection : PropertiedCollection<InstallProduct>
    {
        /// <summary>
        /// The name argument is not used; the collection is always named by the constant below.
        /// </summary>
        public InstallProductCollection(string name) : base(Names.InstallProducts, createInstallProduct)
        {
        }

        public InstallProductCollection(PropertyCollection properties) : base(properties, createInstallProduct)
        {
        }

        private static InstallProduct createInstallProduct(PropertyCollection properties)
        {
            return new InstallProduct(properties);
        }

        private static class Names
        {
            public const string InstallProducts = "InstallProducts";
        }
    }
}
