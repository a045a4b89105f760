/*
 * Represents an entity as JSON-serializable data whose attributes live in one of two stores,
 * chosen by the constructor: a plain list of runEntityAttribute, or extended attributes kept as
 * JSON tokens and written as top-level JSON properties. In extended mode, attributes holding
 * entities are first collected in pendingExtendedAttributes and turned into tokens by
 * ResolvePendingExtendedAttributes, children before parents. The getters look in the list first
 * and then in the tokens, following dotted paths; GetEntities checks the tokens first. Elide
 * prunes both stores down to a set of kept paths, recursing through child entities.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.apps.activities
{   public class runEntity
    {
        /// <summary>
        /// AddEntity compares this id to keep one entity per id within an attribute.
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, a null string is left out of the JSON instead of
        /// written as null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string referenceResolveAttributePath { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string referenceResolveAttributeValue { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string referencePartitionScope { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string entityDef { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string operation { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string identifier { get; set; }

        /// <summary>
        /// key, keyName and allKeys are not written to or read from JSON and exist only in memory.
        /// </summary>
        [JsonIgnore]
        public string key { get; set; }

        [JsonIgnore]
        public string keyName { get; set; }

        [JsonIgnore]
        public Dictionary<string, string> allKeys { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runEntityReferenceType referenceType { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string accessLevel { get; set; }

        /// <summary>
        /// hubPath has no Ignore setting, so it is written even when null.
        /// </summary>
        public string hubPath { get; set; }

        /// <summary>
        /// Null for an entity built in extended mode, which is why the readers use ?. on it.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<runEntityAttribute> attributes { get; set; }

        /// <summary>
        /// Written even when empty; both constructors start it as an empty list.
        /// </summary>
        public List<runEntityOutwardReference> outwardReferences { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runEntityAction action { get; set; }
        
        /// <summary>
        /// JsonExtensionData writes each key as its own property of the entity object and, on
        /// reading, collects JSON properties that match no member here; it stays null for an entity
        /// built in plain mode.
        /// </summary>
        [JsonExtensionData]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runEntityExtendedAttributeDictionary extendedAttributes;

        /// <summary>
        /// Not serialized, so its contents reach JSON only after ResolvePendingExtendedAttributes
        /// moves them into extendedAttributes.
        /// </summary>
        [JsonIgnore]
        public List<runEntityAttribute> pendingExtendedAttributes { get; set; }
        
        [JsonIgnore]
        public int serializedCount;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string link { get; set; }

        /// <summary>
        /// The parameterless constructor picks the plain attribute list, which is also what
        /// Json.NET uses when it creates an entity while reading.
        /// </summary>
        public runEntity() : this(false)
        {
        }

        /// <summary>
        /// Exactly one store is set up: the attribute list, or the pending list plus token
        /// dictionary; the other stays null.
        /// </summary>
        public runEntity(bool useExtendedAttributes)
        {
            this.outwardReferences = new List<runEntityOutwardReference>();
            if (useExtendedAttributes)
            {
                this.pendingExtendedAttributes = new List<runEntityAttribute>();
                this.extendedAttributes = new runEntityExtendedAttributeDictionary();
            }
            else
            {
                this.attributes = new List<runEntityAttribute>();
            }
        }
        
        //This method gets called before getting a value from an attribute. 
        //Its purpose is to make sure pendingExtendedAttributes are resolved, because they shouldn't be in runtime mode.
        //If we don't do this ahead of time, it will get resolved when getting a value.
        //The entities in pendingExtendedAttributes are stored in a different location 
        //from the other entity references and need to be resolved and put back later
        public void ResolvePendingExtendedAttributes()
        {
            // The visited set ensures an entity reachable twice or through a cycle is expanded
            // only once. The post-order list records each entity after all its children.
            var entitiesVisited = new HashSet<runEntity>();
            // Peek rather than Pop keeps an entity on the stack until its children are done,
            // giving an iterative depth-first walk with no recursion depth limit.
            var entitiesPostOrder = new List<runEntity>();
            var entitiesTodo = new Stack<runEntity>();
            entitiesTodo.Push(this);
            
            //go over entity in depth first order, and then collect the ones with pending extended attributes
            while (entitiesTodo.Count > 0)
            {
                var thisEntity = entitiesTodo.Peek();
                // First sight adds the entity and pushes its children; second sight pops it. For A
                // with child B: stack [A], A expanded, push B; B expanded with nothing to push; B
                // seen again, popped, list [B]; A seen again, popped, list [B, A].
                if (!entitiesVisited.Add(thisEntity))
                {
                    // all children of this entity have been handled
                    entitiesTodo.Pop();
                    // An entity pushed by two parents before it was expanded sits on the stack
                    // twice; the lower copy is popped later, and this check keeps it from being
                    // listed a second time.
                    if (!entitiesPostOrder.Contains(thisEntity))
                    {
                        entitiesPostOrder.Add(thisEntity);
                    }
                    continue;
                }

                // Every entity reached here must have been built in extended mode, since
                // pendingExtendedAttributes is read without a null check.
                foreach (var attribute in thisEntity.pendingExtendedAttributes)
                {
                    if (attribute.entities != null)
                    {
                        foreach (var attributeEntity in attribute.entities)
                        {
                            // Already visited entities are not pushed again, so a cycle back to an
                            // ancestor ends the walk instead of looping.
                            if (!entitiesVisited.Contains(attributeEntity))
                            {
                                entitiesTodo.Push(attributeEntity);
                            }
                        }
                    }
                }
            }

            // move pending extended attributes to the dictionary
            foreach (var thisEntity in entitiesPostOrder)
            {
                // Post-order puts children first, so they are serialized into JTokens before
                // their parents. That way a parent's snapshot already holds its children's
                // resolved attributes.
                foreach (var pendingAttribute in thisEntity.pendingExtendedAttributes)
                {
                    // A one-to-one attribute stores its first entity as a single object, any other
                    // cardinality stores the whole list as an array; a name already in the
                    // dictionary is overwritten.
                    thisEntity.extendedAttributes[pendingAttribute.name] = pendingAttribute.Cardinality == Cardinality.OneToOne
                            ? JToken.FromObject(pendingAttribute.entities[0])
                            : JToken.FromObject(pendingAttribute.entities);
                }

                // Clearing rather than nulling lets a second call run without serializing the same
                // attributes again.
                thisEntity.pendingExtendedAttributes.Clear();
            }
        }
        
        public override string ToString()
        {
            // Indented JSON of the serializable members only, so pending attributes and ignored
            // members do not appear.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
        
        /// <summary>
        /// Yields lazily and only one level deep, covering list attributes only; entities stored as
        /// extended tokens are not returned.
        /// </summary>
        public IEnumerable<runEntity> GetAllEntities()
        {
            foreach(var att in attributes ?? Enumerable.Empty<runEntityAttribute>())
            {
                if (att.entities != null)
                {
                    foreach (var entity in att.entities)
                    {
                        yield return entity;
                    }
                }
            }
        }

        public runEntityAttribute GetRunAttribute(string attributeName)
        {
            // First attribute whose name matches exactly, or null when none matches or the entity
            // has no attribute list.
            return attributes?.FirstOrDefault(o => o.name == attributeName);
        }

        /// <summary>
        /// The first dot splits the dictionary key from a Json.NET path: for "owner.address.city"
        /// the key is "owner" and "address.city" goes to SelectToken. With no dot the token itself
        /// is returned, and a missing key gives null.
        /// </summary>
        public JToken GetExtendedAttribute(string path)
        {
            JToken jToken = null;
            var splitAttribute = path.Split('.');
            string subAttribute = splitAttribute.Length > 1 ? path.Substring(splitAttribute[0].Length + 1) : null;
            extendedAttributes?.TryGetValue(splitAttribute[0], out jToken);
            if(!string.IsNullOrEmpty(subAttribute))
            {
                return jToken?.SelectToken(subAttribute);
            }
            else
            {
                return jToken;
            }
        }

        public T GetExtendedAttributeValue<T>(string path)
        {
            // Converts the token found by GetExtendedAttribute to T with Json.NET.
            return GetExtendedAttribute(path).ToObject<T>();
        }

        public string GetAttributeText(string attributeName)
        {
            // A list attribute wins even when its value is null; only when no list attribute has
            // that name are the tokens searched, dotted paths included.
            runEntityAttribute runAttribute = GetRunAttribute(attributeName);

            if (runAttribute != null)
            {
                return runAttribute.value;
            }
            else
            {
                JToken extendedAttribute = GetExtendedAttribute(attributeName);
                // For a string token ToString gives the bare text, while an object or array token
                // gives its JSON.
                return extendedAttribute?.ToString();
            }
        }
        
        /// <summary>
        /// The whole path is first tried as one list attribute name, so a name that itself contains
        /// dots still matches.
        /// </summary>
        public string GetAttributeTextForPath(string attributePath)
        {
            //check if this entity has the attribute as a run attribute
            runEntityAttribute runAttribute = GetRunAttribute(attributePath);

            if (runAttribute != null)
            {
                return runAttribute.value;
            }
            else
            {
                //does not have this attribute as a run attribute so move on to sub attributes
                var splitAttributePath = attributePath.Split('.');
                var thisEntity = this;
                var attribute = splitAttributePath.Last();

                // Each segment but the last moves to the first entity under that attribute:
                // "project.manager.name" reads project, then manager, then the name text. A
                // missing step throws InvalidAttributeNameException with that segment; a
                // single-segment path skips the loop.
                for (int i = 0; i < splitAttributePath.Length - 1; i++)
                {
                    thisEntity = thisEntity.GetEntity(splitAttributePath[i]);
                    if (thisEntity == null)
                    {
                        throw new InvalidAttributeNameException(splitAttributePath[i]);
                    }
                }

                return thisEntity.GetAttributeText(attribute);
            }
        }

        public decimal? GetAttributeDecimal(string attributeName)
        {
            runEntityAttribute runAttribute = GetRunAttribute(attributeName);
            decimal value;
            // TryParse uses the current culture; a list value that does not parse falls through to
            // the token lookup rather than returning null.
            if (runAttribute != null && decimal.TryParse(runAttribute.value, out value))
            {
                return value;
            }
            else
            {
                JToken extendedAttribute = GetExtendedAttribute(attributeName);
                // Null when no token is found; otherwise the token is converted with Json.NET.
                return extendedAttribute?.ToObject<decimal>();
            }
        }

        public runEntity[] GetEntities(string attributeName)
        {
            runEntity[] entities = null;
            JToken extendedAttribute = null;
            // Unlike the text getters, the token dictionary is checked before the attribute list
            // here.
            if (extendedAttributes?.TryGetValue(attributeName, out extendedAttribute) == true)
            {
                // An object becomes a one-element array and an array converts as is; any other
                // token type leaves the result null. The entities returned are new objects built
                // from the tokens, so changing them does not change the stored token.
                if (extendedAttribute?.Type == JTokenType.Object)
                {
                    entities = new runEntity[] { extendedAttribute.ToObject<runEntity>() };
                }
                else if (extendedAttribute?.Type == JTokenType.Array)
                {
                    entities = extendedAttribute.ToObject<runEntity[]>();
                }
            }
            else if(attributes?.Any() == true )
            {
                //if the attributeName does not exists in attributes, we return null
                entities = attributes.FirstOrDefault(o => o.name == attributeName)?.entities?.ToArray();
            }
            return entities;
        }

        public runEntity GetEntity(string attributeName)
        {
            var entities = GetEntities(attributeName);
            if (entities == null)
            {
                return null;
            }
            // An empty array yields null here, just as a missing attribute does.
            return entities.FirstOrDefault();
        }

        //remove all attributes that don't appear in pathsToKeep. This is used in routine steps to make entity trees smaller, especially when creating views
        //pathsToKeep contains all attribute paths that need to be kept in the entity tree
        public void Elide(List<string> pathsToKeep, string currentPath = "")
        {
            if (attributes != null)
            {
                // Matching is by substring: with pathsToKeep ["project.manager.name"], the root
                // attributes "project" and "name" both survive because each appears inside that
                // path.
                attributes.RemoveAll(attribute =>
                {
                    string attributePath = currentPath.Length == 0 ? attribute.name : currentPath + "." + attribute.name;
                    return !pathsToKeep.Any(p => p.Contains(attributePath));
                });

                foreach (var attribute in attributes)
                {
                    if (attribute.entities?.Count > 0)
                    {
                        // Children are pruned with their own full path as the prefix, so their
                        // attributes are matched against the dotted path from the root.
                        string attributePath = string.IsNullOrEmpty(currentPath) ? attribute.name : currentPath + "." + attribute.name;
                        foreach (var attributeEntity in attribute.entities)
                        {
                            attributeEntity.Elide(pathsToKeep, attributePath);
                        }
                    }
                }
            }

            // The keys are copied to an array first because the loop removes entries from the
            // dictionary.
            foreach (var attributeName in extendedAttributes?.Keys.ToArray() ?? Enumerable.Empty<string>())
            {
                JToken jToken;
                if (extendedAttributes.TryGetValue(attributeName, out jToken))
                {
                    //create an array of entities for easy traversal
                    runEntity[] entities = null;
                    // Tokens are turned into entity objects so the same Elide logic can recurse
                    // into them.
                    if (jToken?.Type == JTokenType.Object)
                    {
                        entities = new runEntity[] { jToken.ToObject<runEntity>() };
                    }
                    else if (jToken?.Type == JTokenType.Array)
                    {
                        entities = jToken.ToObject<runEntity[]>();
                    }

                    string attributePath = currentPath.Length == 0 ? attributeName : currentPath + "." + attributeName;

                    // A token is kept when its path is listed exactly, or when it holds entities
                    // and some kept path goes below it. For example, an "owner" object with
                    // ["owner.name"] is kept and pruned further, while a plain "owner" value would
                    // need "owner" listed exactly.
                    if (!pathsToKeep.Any(p => p == attributePath || entities != null && p.StartsWith(attributePath + ".")))
                    {
                        extendedAttributes.Remove(attributeName);
                    }
                    else if(entities?.Any() == true)
                    {
                        foreach(var entity in entities.Where(o => o != null))
                        {
                            entity.Elide(pathsToKeep, attributePath);
                        }

                        //convert the array back into an object or array
                        if (jToken?.Type == JTokenType.Object)
                        {
                            extendedAttributes[attributeName] = JToken.FromObject(entities.FirstOrDefault());
                        }
                        else if (jToken?.Type == JTokenType.Array)
                        {
                            extendedAttributes[attributeName] = JToken.FromObject(entities.ToArray());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Works only on an entity built in plain mode; it replaces the value of the first
        /// attribute with that name, or appends a new attribute.
        /// </summary>
        public void SetValue(string name, string value)
        {
            var attr = attributes.FirstOrDefault(x => x.name == name);

            if (attr == null)
            {
                attributes.Add(new runEntityAttribute { name = name, value = value });
            }
            else
            {
                attr.value = value;
            }
        }

        /// <summary>
        /// A missing attribute is created holding just this entity; an existing one needs a
        /// non-null entities list.
        /// </summary>
        public void AddEntity(string attributeName, runEntity entityToAdd, bool compareByEntityId = true)
        {
            var attribute = attributes.FirstOrDefault(x => x.name == attributeName);

            //Attribute not found so add new entry
            if (attribute == null)
            {
                attributes.Add(new runEntityAttribute
                {
                    name = attributeName,
                    entities = new List<runEntity>(1) { entityToAdd }
                });
            }
            else
            {
                // With ids 1 and 2 already present, adding id 2 changes nothing and adding id 3
                // appends it.
                if (compareByEntityId && !attribute.entities.Any(x => x.id == entityToAdd.id))
                {
                    attribute.entities.Add(entityToAdd);
                }

                if (!compareByEntityId)
                {
                    throw new System.NotImplementedException("Add entity with compare by reference not implemented");
                }
            }
        }
    }
}
