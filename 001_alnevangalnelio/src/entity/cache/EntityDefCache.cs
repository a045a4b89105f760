/*
 * Holds the cache setting of an entity definition under the property name "Cache". Enabled is a
 * nullable flag read from and written to the property collection, and its setter returns the
 * object for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.cache
{
    public class EntityDefCache : Propertied
    {
        private static class Names
        {
            public const string Cache = "Cache";
            public const string Enabled = "Enabled";
        }

        public bool? Enabled()
        {
            return Properties.BoolOrDefault(Names.Enabled);
        }
        public EntityDefCache Enabled(bool? enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        public EntityDefCache() : base(Names.Cache)
        {
        }
        public EntityDefCache(PropertyCollection properties) : base(properties)
        {
        }
    }
}
