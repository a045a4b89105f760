/*
 * Wraps a property collection as an entity definition for a portable view. It reads and writes the
 * Name property and exposes the Explicits child as an ordered collection. The explicits are
 * rebuilt in the onPropertiesSet override each time properties are assigned, and a shared empty
 * set is returned when there are none.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.portableview
{
    public class PortableViewEntityDef : Propertied
    {
        private static class Names
        {
            public const string EntityDef = "EntityDef";
        }

        private ExplicitCollection _explicits;


        /// <summary>
        /// Passes EntityDef to the base as the name of a new, empty property set.
        /// </summary>
        public PortableViewEntityDef()
            : base(Names.EntityDef)
        {
        }

        public PortableViewEntityDef(PropertyCollection properties)
            : base(properties)
        {
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        /// <summary>
        /// Returns this so that setting the name can be chained, as in new
        /// PortableViewEntityDef().Name("X").
        /// </summary>
        public PortableViewEntityDef Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Never returns null: with no cached collection, the shared OrderedHelper empty instance
        /// is returned instead.
        /// </summary>
        public IOrdered<Explicit> Explicits()
        {
            IOrdered<Explicit> explicitCollection = this._explicits;
            return explicitCollection ?? OrderedHelper<Explicit>.Empty;
        }

        /// <summary>
        /// Calls the base first, then caches an ExplicitCollection; if Explicits is absent, an
        /// earlier cached collection is kept as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var explicits = Properties.Properties("Explicits");
            if (explicits != null)
            {
                this._explicits = new ExplicitCollection(explicits);
            }
        }
    }
}
