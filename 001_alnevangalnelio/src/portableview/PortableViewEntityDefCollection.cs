/*
 * A collection of PortableViewEntityDef items backed by a property collection. Each constructor
 * gives the base a factory that wraps each child property set in a PortableViewEntityDef, and the
 * parameterless constructor uses EntityDefs as the name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.portableview
{
    public class PortableViewEntityDefCollection : PropertiedCollection<PortableViewEntityDef>
    {
        private static class Names
        {
            public const string EntityDefs = "EntityDefs";
        }

        public PortableViewEntityDefCollection(string name)
            : base(name, createEntityDef)
        {
        }

        public PortableViewEntityDefCollection() : base(Names.EntityDefs, createEntityDef) { }


        public PortableViewEntityDefCollection(PropertyCollection properties)
            : base(properties, createEntityDef)
        {
        }

        /// <summary>
        /// The factory the base calls to turn each raw property set into a typed entity definition.
        /// </summary>
        private static PortableViewEntityDef createEntityDef(PropertyCollection properties)
        {
            return new PortableViewEntityDef(properties);
        }
    }
}
