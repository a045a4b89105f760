/*
 * Product with a name and a quantity, kept in a property collection named InstallProduct. Each
 * paired method either reads the value or sets it and returns the instance for chaining. The
 * second constructor wraps an existing property set, as InstallProductCollection does when it
 * rebuilds items.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.invite
{
    public class InstallProduct : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public InstallProduct Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public int Quantity()
        {
            return Properties.Int(Names.Quantity);
        }

        public InstallProduct Quantity(int quantity)
        {
            Properties.Int(Names.Quantity, quantity);
            return this;
        }

        public InstallProduct() : base(Names.InstallProduct)
        {
        }

        public InstallProduct(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string InstallProduct = "InstallProduct";

            public const string Name = "Name";

            public const string Quantity = "Quantity";
        }
    }
}
