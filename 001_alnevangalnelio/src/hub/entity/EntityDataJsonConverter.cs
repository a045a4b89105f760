/*
 * Converts EntityData graphs to Newtonsoft JSON objects and back. Convert writes the header values
 * first (refId, partitionId, entityDef, domainKey, HubPath, AccessLevel, sqlId) and then each
 * non-empty attribute through a visitor callback, recursing into child entities with one shared
 * cache. The cache maps each entity to a generated refId: the first occurrence is written in full
 * and later ones as an object holding only refId, so shared and cyclic references stay finite.
 * ConvertBack reverses this with a refId-to-entity cache, returning the same instance for a
 * repeated refId, and picks each attribute's type from its JSON token type.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
namespace alnevan.galnelio.hub.entity
{
    public static class EntityDataJsonConverter
    {
        /// <summary>
        /// JSON keys for the header values; ConvertBack also uses them to keep these keys from
        /// being read back as attributes.
        /// </summary>
        public static class ElementNames
        {
            public const string AccountId = "accountId";
            public const string DomainId = "domainId";
            public const string DomainKey = "domainKey";
            public const string EntityDef = "entityDef";
            public const string HubPath = "HubPath";
            public const string AccessLevel = "AccessLevel";
            public const string Id = "_id";
            public const string PartitionId = "partitionId";
            public const string RefId = "refId";
            public const string SqlId = "sqlId";
        }

        /// <summary>
        /// One cache is used for every item, so an entity that appears in two items is written in
        /// full once and as a refId-only object after that. Null entries in the input are dropped,
        /// and a null input gives null rather than an empty array. A caller can pass its own cache
        /// to carry refIds across several calls.
        /// </summary>
        public static JArray Convert(IEnumerable<EntityData> entityDatas, IDictionary<EntityData, Guid> entityCache = null, bool sortAttributes = false, HashSet<string> ignoreAttributes = null)
        {
            if (entityDatas == null)
            {
                return null;
            }

            entityCache = entityCache ?? new Dictionary<EntityData, Guid>();

            var array = new JArray();

            foreach (var entityData in entityDatas)
            {
                var document = Convert(entityData, entityCache, sortAttributes, ignoreAttributes);

                if (document != null)
                {
                    array.Add(document);
                }
            }

            return array;
        }

        /// <summary>
        /// Returns null for a null entity. Passing a cache lets nested calls and repeated top-level
        /// calls share refIds; without one, a fresh cache is used for this entity and its children.
        /// </summary>
        public static JObject Convert(EntityData entityData, IDictionary<EntityData, Guid> entityCache = null, bool sortAttributes = false, HashSet<string> ignoreAttributes = null)
        {
            if (entityData == null)
            {
                return null;
            }

            entityCache = entityCache ?? new Dictionary<EntityData, Guid>();

            var document = new JObject();

            // Cache hit: the entity was already written elsewhere, so only its refId goes out. If
            // refId is in ignoreAttributes, this repeat comes out as an empty object.
            if (entityCache.TryGetValue(entityData, out var refId))
            {
                if (ignoreAttributes?.Contains(ElementNames.RefId) != true)
                {
                    document[ElementNames.RefId] = refId;
                }

                return document;
            }
            else
            {
                // A new Guid is made for every call, so the same entity gets a different refId
                // each time it is converted with a fresh cache.
                refId = Guid.NewGuid();
                if (ignoreAttributes?.Contains(ElementNames.RefId) != true)
                {
                    document[ElementNames.RefId] = refId;
                }
            }

            // Registered before the attributes are visited, so a child that points back to this
            // entity hits the cache instead of recursing without end.
            entityCache.Add(entityData, refId);

            if (ignoreAttributes?.Contains(ElementNames.PartitionId) != true)
            {
                document[ElementNames.PartitionId] = entityData.PartitionId();
            }

            // Null or empty header strings are left out, so ConvertBack leaves those values unset.
            if (!string.IsNullOrEmpty(entityData.EntityDef()))
            {
                if (ignoreAttributes?.Contains(ElementNames.EntityDef) != true)
                {
                    document[ElementNames.EntityDef] = entityData.EntityDef();
                }
            }

            if (!string.IsNullOrEmpty(entityData.DomainKey()))
            {
                if (ignoreAttributes?.Contains(ElementNames.DomainKey) != true)
                {
                    document[ElementNames.DomainKey] = entityData.DomainKey();
                }
            }

            if (!string.IsNullOrEmpty(entityData.HubPath()))
            {
                if (ignoreAttributes?.Contains(ElementNames.HubPath) != true)
                {
                    document[ElementNames.HubPath] = entityData.HubPath();
                }
            }

            if (entityData.AccessLevel().HasValue)
            {
                if (ignoreAttributes?.Contains(ElementNames.AccessLevel) != true)
                {
                    document[ElementNames.AccessLevel] = entityData.AccessLevel();
                }
            }

            // Only positive ids are written; an id of 0 or less leaves sqlId out.
            if (entityData.Id() > 0)
            {
                if (ignoreAttributes?.Contains(ElementNames.SqlId) != true)
                {
                    document[ElementNames.SqlId] = entityData.Id();
                }
            }

            // The visitor callback receives only this context, so the options, the cache and the
            // target object travel through it.
            var context = new ConvertContext
            {
                SortAttributes = sortAttributes,
                IgnoreAttributes = ignoreAttributes,
                CurrentDocument = document,
                EntityCache = entityCache
            };

            // The attribute order in the output follows sortAttributes, which is also passed on to
            // child entities.
            entityData.VisitAttributesWithContext(context, convertVisitAttribute, sortAttributes);

            return document;
        }

        /// <summary>
        /// Called once per attribute. Empty attributes and names in IgnoreAttributes are skipped,
        /// and the ignore set applies to child entities as well.
        /// </summary>
        private static void convertVisitAttribute(ConvertContext context, EntityData entityData, string attributeName, AttributeData attributeData)
        {
            var document = context?.CurrentDocument;

            if (document == null)
            {
                return;
            }

            if (attributeData.IsEmpty || context.IgnoreAttributes?.Contains(attributeName) == true)
            {
                return;
            }

            switch (attributeData.Type)
            {
                case AttributeType.Boolean:
                    document[attributeName] = entityData.Boolean(attributeName);
                    break;

                case AttributeType.Date:
                    document[attributeName] = entityData.Date(attributeName);
                    break;

                case AttributeType.DateTime:
                    document[attributeName] = entityData.DateTime(attributeName);
                    break;

                case AttributeType.Decimal:
                    document[attributeName] = entityData.Decimal(attributeName);
                    break;

                case AttributeType.Entity:
                    // Each child goes through Convert with the shared cache, so an array can hold
                    // full objects and refId-only objects side by side.
                    var entities = entityData.Entities(attributeName);
                    var array = new JArray();
                    foreach (var entity in entities)
                    {
                        var entityDocument = EntityDataJsonConverter.Convert(entity, context.EntityCache, context.SortAttributes, context.IgnoreAttributes);
                        array.Add(entityDocument);
                    }
                    document[attributeName] = array;
                    break;

                case AttributeType.Guid:
                    // Wrapped as a "GUID(...)" string so ConvertBack can tell a Guid from a plain
                    // string value.
                    document[attributeName] = string.Format("GUID({0})", entityData.Guid(attributeName));
                    break;

                case AttributeType.Integer:
                    document[attributeName] = entityData.Integer(attributeName);
                    break;

                case AttributeType.String:
                    document[attributeName] = entityData.String(attributeName);
                    break;

                case AttributeType.Time:
                    document[attributeName] = entityData.Time(attributeName);
                    break;
            }
        }

        #region Convert Back
        /// <summary>
        /// Returns null for a null document. The cache maps refIds to entities already rebuilt and
        /// is shared with the child calls.
        /// </summary>
        public static EntityData ConvertBack(JObject document, IDictionary<Guid, EntityData> entityCache = null)
        {
            if (document == null)
            {
                return null;
            }

            entityCache = entityCache ?? new Dictionary<Guid, EntityData>();

            Guid? refId = null;

            if (document.ContainsKey(ElementNames.RefId))
            {
                refId = document[ElementNames.RefId].ToObject<Guid>();

                // A repeated refId returns the instance built earlier, so a shared or cyclic
                // reference becomes one object again rather than a copy.
                if (refId.HasValue && entityCache.TryGetValue(refId.Value, out var entityData))
                {
                    return entityData;
                }
            }

            var entity = new EntityData();

            if (document.ContainsKey(ElementNames.PartitionId))
            {
                entity.PartitionId(document[ElementNames.PartitionId].ToObject<long>());
            }

            if (document.ContainsKey(ElementNames.EntityDef))
            {
                entity.EntityDef(document[ElementNames.EntityDef].ToObject<string>());
            }

            if (document.ContainsKey(ElementNames.DomainKey))
            {
                entity.DomainKey(document[ElementNames.DomainKey].ToObject<string>());
            }

            if (document.ContainsKey(ElementNames.HubPath))
            {
                entity.HubPath(document[ElementNames.HubPath].ToObject<string>());
            }

            if (document.ContainsKey(ElementNames.AccessLevel))
            {
                entity.AccessLevel(document[ElementNames.AccessLevel].ToObject<int>());
            }

            if (document.ContainsKey(ElementNames.SqlId))
            {
                entity.Id(document[ElementNames.SqlId].ToObject<long>());
            }

            if (refId.HasValue)
            {
                // Added before the attributes are read, so a child that refers back to this refId
                // resolves to this entity.
                entityCache.Add(refId.Value, entity);
            }

            // Header keys read above are skipped here so they are not stored as attributes too.
            var ignoreElements = new HashSet<string>
            {
                ElementNames.AccessLevel,
                ElementNames.EntityDef,
                ElementNames.PartitionId,
                ElementNames.DomainKey,
                ElementNames.Id,
                ElementNames.HubPath,
                ElementNames.RefId,
                ElementNames.SqlId,
            };

            // Remaining keys become attributes, typed by their JSON token. Tokens of types the
            // switch does not list, such as null or nested objects, are not stored.
            foreach (var property in document)
            {
                if (ignoreElements.Contains(property.Key))
                {
                    continue;
                }

                switch (property.Value.Type)
                {
                    case JTokenType.Array:

                        var entities = new List<EntityData>();

                        foreach (var item in property.Value.ToObject<JArray>())
                        {
                            // Each array element is converted as its own object with the shared
                            // cache; a refId-only element resolves to the entity built earlier.
                            var childEntity = ConvertBack(item.ToObject<JObject>(), entityCache);
                            entities.Add(childEntity);
                        }
                        entity.Add(property.Key, entities.ToArray(), EntityAttributeDataItemState.CLEAR);
                        break;

                    case JTokenType.Boolean:
                        entity.Boolean(property.Key, property.Value.ToObject<bool?>());
                        break;

                    case JTokenType.Date:
                        // An Unspecified kind is labelled as UTC without shifting the clock, while
                        // Local and Utc values go through ToUniversalTime. For example, 10:00
                        // Unspecified becomes 10:00 UTC.
                        entity.DateTime(property.Key, property.Value.ToObject<DateTime?>() is DateTime dt ? (dt.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dt, DateTimeKind.Utc) : dt.ToUniversalTime()) : (DateTime?)null);
                        break;

                    case JTokenType.Float:
                        // JSON floats come back as decimals, matching the Decimal attributes that
                        // Convert writes.
                        entity.Decimal(property.Key, property.Value.ToObject<decimal?>());
                        break;

                    case JTokenType.Guid:
                        entity.Guid(property.Key, property.Value.ToObject<Guid?>());
                        break;

                    case JTokenType.Integer:
                        entity.Integer(property.Key, property.Value.ToObject<long?>());
                        break;

                    case JTokenType.String:
                        var value = property.Value.ToObject<string>();

                        // Strips the five-character "GUID(" prefix and the closing ")": for
                        // "GUID(abc)", length 9, Substring(5, 3) gives "abc". If the inner text
                        // does not parse, the whole value stays a string.
                        if (value.StartsWith("GUID(") && value.EndsWith(")") && Guid.TryParse(value.Substring(5, value.Length - 6), out var guid))
                        {
                            entity.Guid(property.Key, guid);
                        }
                        else
                        {
                            entity.String(property.Key, value);
                        }
                        break;
                }
            }

            // Called after every header value and attribute is set, so it covers all of the loaded
            // values.
            entity.SetUnchanged();

            return entity;
        }
        #endregion

        /// <summary>
        /// Per-entity state passed into the attribute visitor.
        /// </summary>
        private class ConvertContext
        {
            public bool SortAttributes { get; set; }

            public HashSet<string> IgnoreAttributes { get; set; }

            public JObject CurrentDocument { get; set; }
            
            public IDictionary<EntityData, Guid> EntityCache { get; set; }
        }
    }
}
