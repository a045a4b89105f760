/*
 * Identifies an entity through values kept in a property collection: a numeric entity id, a client
 * id, a definition name, a transform identifier and a path. Setters return this for chaining.
 * EntityIdentifierCollection groups identifiers in a property set named EntityIdentifiers unless
 * the caller gives another name.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class EntityIdentifier : Propertied
    {
        /// <summary>
        /// Unlike most Propertied types in this namespace, there is no parameterless constructor,
        /// so a set name or an existing collection must be supplied.
        /// </summary>
        public EntityIdentifier(string name) : base(name){}

        public EntityIdentifier(PropertyCollection propertyCollection) : base(propertyCollection) {}

        /// <summary>
        /// Reads with Properties.Long and no fallback, unlike the LongOrDefault reads elsewhere in
        /// this namespace, so a missing EntityId is not turned into 0 here.
        /// </summary>
        public long EntityId()
        {
            return Properties.Long("EntityId");
        }

        public EntityIdentifier EntityId(long entityId)
        {
            Properties.Long("EntityId", entityId);

            return this;
        }

        public string ClientId()
        {
            return Properties.String("ClientId");
        }

        public EntityIdentifier ClientId(string clientId)
        {
            Properties.String("ClientId", clientId);

            return this;
        }

        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }

        public EntityIdentifier EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);

            return this;
        }

        public string TransformIdentifier()
        {
            return Properties.String("TransformIdentifier");
        }

        public EntityIdentifier TransformIdentifier(string transformIdentifier)
        {
            Properties.String("TransformIdentifier", transformIdentifier);

            return this;
        }

        public string Path()
        {
            return Properties.String("Path");
        }

        /// <summary>
        /// Writes under the literal key "Path", the same key the getter above reads.
        /// </summary>
        public EntityIdentifier Path(string path)
        {
            Properties.String("Path", path);

            return this;
        }

        private static class Names
        {
            public const string EntityIdentifier = "EntityIdentifier";
            public const string EntityId = "EntityId";
            public const string ClientId = "ClientId";
            public const string EntityDefName = "EntityDefName";
            public const string TransformIdentifier = "TransformIdentifier";
            public const string Path = "Path";
        }
    }

    public class EntityIdentifierCollection : PropertiedCollection<EntityIdentifier>
    {
        private static class Names
        {
            public const string EntityIdentifiers = "EntityIdentifiers";
        }

        /// <summary>
        /// Callers choose the set name here; the parameterless constructor below uses
        /// EntityIdentifiers, and the third wraps an existing set.
        /// </summary>
        public EntityIdentifierCollection(string name) : base(name, createEntityIdentifier){}

        public EntityIdentifierCollection() : base(Names.EntityIdentifiers, createEntityIdentifier){}

        public EntityIdentifierCollection(PropertyCollection properties) : base(properties, createEntityIdentifier){}

        /// <summary>
        /// Factory passed to the base; it wraps the given properties without reading or checking
        /// them.
        /// </summary>
        private static EntityIdentifier createEntityIdentifier(PropertyCollection properties)
        {
            return new EntityIdentifier(properties);
        }
    }
}
