/*
 * Invite template with an identifier, a name and an ordered list of install products, all stored
 * in a property collection named InviteTemplate. The products sit in a child InstallProducts
 * collection. createInstallProducts makes that collection on the first add, and onPropertiesSet
 * rebuilds it when the template is loaded from existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.invite
{
    public class InviteTemplate : Propertied
    {
        public const string StandardTemplate = "77245F3637D24C109F663D54C6FB293C";

        public const string SDSTemplate = "296BBE19BC73474394518E0DAB1DAA1F";

        private PropertiedCollection<InstallProduct> _installProducts;

        public string Identifier()
        {
            return Properties.String(Names.Identifier);
        }

        public InviteTemplate Identifier(string identifier)
        {
            Properties.String(Names.Identifier, identifier);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public InviteTemplate Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public InviteTemplate AddInstallProduct(InstallProduct installProduct)
        {
            createInstallProducts();
            _installProducts.Add(installProduct);
            return this;
        }

        public collection.IOrdered<InstallProduct> InstallProducts()
        {
            // When no product was ever added or loaded, this returns a shared empty list.
            return _installProducts ?? collection.OrderedHelper<InstallProduct>.Empty;
        }

        public InviteTemplate RemoveInstallProduct(InstallProduct installProduct)
        {
            // The null check makes removal a no-op on a template that never had products.
            _installProducts?.Remove(installProduct);
            
            return this;
        }

        private void createInstallProducts()
        {
            // An existing collection is kept, so repeated adds go into the same InstallProducts
            // child instead of creating a second one.
            if (_installProducts != null)
            {
                return;
            }

            _installProducts = new PropertiedCollection<InstallProduct>(Properties.New(Names.InstallProducts));
        }

        public InviteTemplate() : base(Names.InviteTemplate)
        {
        }

        public InviteTemplate(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // The field is left null when the loaded properties have no InstallProducts child.
            _installProducts = Properties.Properties(Names.InstallProducts)?.ToPropertiedCollection<InstallProduct>();
        }

        public static class Names
        {
            public const string InviteTemplate = "InviteTemplate";

            public const string Identifier = "Identifier";

            public const string Name = "Name";

            public const string InstallProducts = "InstallProducts";
        }
    }
}
