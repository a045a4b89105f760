/*
 * An entitlement held as a property bag with a Name and a Label, each read and written by a
 * same-named method pair; the setters return this for chaining. Create serves as the factory that
 * EntitlementCollection uses to wrap stored items.
 */
using JetBrains.Annotations;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entitlement
{
    [PublicAPI]
    public class Entitlement:Propertied
    {
        public string Name()
        {
            return Properties.String("Name");
        }

        public Entitlement Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public Entitlement Label(string name)
        {
            Properties.String("Label", name);
            return this;
        }

        public Entitlement() : base("Entitlement")
        { }

        public Entitlement(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// A static factory whose signature fits EntitlementCollection's item-factory argument.
        /// </summary>
        public static Entitlement Create(PropertyCollection properties)
        {
            return new Entitlement(properties);
        }
    }
}
