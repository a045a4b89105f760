using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.searchresult;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.@file;
using alnevan.galnelio.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(EntityLoader))]
    public class Entity : IEntity, IEntityAttributeValueProvider
    {
        /// <summary>
        /// Hub Path of Initially Created Entity
        /// </summary>
        internal string _initialHubPath;

        /// <summary>
        /// Current Hub Path
        /// </summary>
        internal string _hubPath;

        /// <summary>
        /// Access Level of Initialy Created Entity
        /// </summary>
        internal int? _initialAccessLevel;

        /// <summary>
        /// Current AccessLevel
        /// </summary>
        internal int? _accessLevel;

        /// <summary>
        /// Whether or Not Entity has children with access level > zero
        /// </summary>
        internal bool? _hasRestrictedChildren;

        /// <summary>
        /// Last available instance to be parsed to RemoveLockByInstance
        /// </summary>
        internal long? _lastRemoveInstance;

        private static long _currentClientId;

        private Dictionary<string, EntityAttribute> _attributeLookup;

        private List<EntityAttribute> _attributes;

        public Entity()
            : this(String.Empty, new EntityKey())
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entity"/> class.
        /// </summary>
        public Entity(string entityDef)
            : this(entityDef, new EntityKey())
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entity"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public Entity(EntityKey key)
            : this(string.Empty, key)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entity"/> class.
        /// </summary>
        /// <param name="entityDef">The entity def.</param>
        /// <param name="key">The key.</param>
        public Entity(string entityDef, EntityKey key)
            : this(entityDef, key, null)
        {

        }

        /// <summary>
        /// onCreate runs before the initial hub path and access level are taken, so values it sets
        /// count as the starting state and do not show as modified.
        /// </summary>
        public static Entity Create(string entityDef, EntityKey key, Action<Entity> onCreate)
        {
            Entity entity = new Entity(entityDef, key);

            onCreate(entity);

            entity._initialHubPath = entity._hubPath;
            entity._initialAccessLevel = entity._accessLevel;

            return entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entity"/> class.
        /// </summary>
        /// <param name="entityDef">The entity def.</param>
        /// <param name="key">The key.</param>
        public Entity(string entityDef, EntityKey key, string clientId)
        {
            // The lookup must exist before SetKey and before any attribute is added.
            _attributeLookup = new Dictionary<string, EntityAttribute>();
            SetKey(new EntityKey(key), clientId);
            EntityDef = entityDef;
            _attributes = new List<EntityAttribute>();
            ExternalRefs = new List<EntityExternalRef>();
            WorkflowContexts = new List<WorkflowContext>();
        }

        public Entity(Entity entity, bool copyKeys)
            : this(entity, copyKeys, true)
        {
        }

        public Entity(Entity entity, bool copyKeys, bool copyClientId)
            : this(entity, copyKeys, copyClientId, new Dictionary<Entity, Entity>())
        {

        }

        /// <summary>
        /// Deep copy. sourceToTargetInstanceMap is filled before attributes are copied so nested
        /// attributes that point back at an already copied entity can reuse its copy instead of
        /// copying it again.
        /// </summary>
        internal Entity(Entity entity, bool copyKeys, bool copyClientId, Dictionary<Entity, Entity> sourceToTargetInstanceMap)
        {
            _initialHubPath = entity._initialHubPath;
            _initialAccessLevel = entity._initialAccessLevel;
            _hasRestrictedChildren = entity._hasRestrictedChildren;
            _hubPath = entity._hubPath;
            _accessLevel = entity._accessLevel;
            _lastRemoveInstance = entity._lastRemoveInstance;
            Deleted = entity.Deleted;
            // Registered before any attribute is copied, because the attribute copies receive the
            // same map and may meet this entity again.
            sourceToTargetInstanceMap[entity] = this;
            _attributeLookup = new Dictionary<string, EntityAttribute>(entity._attributeLookup.Count);
            EntityDef = entity.EntityDef;
            EntityDefLabel = entity.EntityDefLabel;
            EntityType = entity.EntityType;
            PartitionClientId = entity.PartitionClientId;
            ReferenceId = entity.ReferenceId;
            Label = entity.Label;
            SourceApp = entity.SourceApp;

            // TransformIdentifier goes with the keys: when keys are not copied the copy gets a
            // fresh key and no TransformIdentifier.
            if (copyKeys)
            {
                TransformIdentifier = entity.TransformIdentifier;
            }


            if (copyKeys && entity.Key != null)
            {
                if (!copyClientId)
                {

                    SetKey(new EntityKey(entity.Key));

                    
                }
                else
                {
                    SetKey(new EntityKey(entity.Key), entity.ClientId);
                }
               
            }
            else if (!copyClientId)
            {
                SetKey(new EntityKey());
            }
            else
            {
                SetKey(new EntityKey(), entity.ClientId);

            }

            if (entity.SearchResults != null)
            {
                SearchResults = new SearchResult(entity.SearchResults);
            }

            ExternalRefs = new List<EntityExternalRef>();
            if (entity.ExternalRefs != null)
            {
                foreach (var extRef in entity.ExternalRefs)
                {
                    ExternalRefs.Add(new EntityExternalRef(extRef));
                }
            }

            _attributes = new List<EntityAttribute>();
            if (entity.Attributes != null)
            {
                foreach (var item in entity.Attributes)
                {
                    AddAttribute(new EntityAttribute(item, copyKeys, copyClientId, sourceToTargetInstanceMap));
                }
            }

            WorkflowContexts = new List<WorkflowContext>();
            if (entity.WorkflowContexts != null)
            {
                foreach (var item in entity.WorkflowContexts)
                {
                    WorkflowContexts.Add(new WorkflowContext(item, copyKeys));
                }
            }
        }



        #region IEntity Members



        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public IList<EntityAttribute> Attributes
        {
            // Callers get a read-only view; adding must go through AddAttribute so the lookup
            // stays in step with the list.
            get { return _attributes.AsReadOnly(); }
            set
            {
                // value must not be null. Each item goes through AddAttribute so the lookup gets
                // the same extra keys as a single add.
                _attributes = new List<EntityAttribute>(value.Count);
                if (_attributeLookup == null)
                {
                    _attributeLookup = new Dictionary<string, EntityAttribute>(_attributes.Count);
                }
                else
                {
                    _attributeLookup.Clear();
                }

                foreach (EntityAttribute att in value)
                {
                    AddAttribute(att);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Entity"/> is deleted.
        /// </summary>
        /// <value><c>true</c> if deleted; otherwise, <c>false</c>.</value>
        public bool Deleted { get; set; }

        /// <summary>
        /// Client Id of the Entity.  This is unique for each instance of a entity in edit
        /// </summary>
        /// <value>The client id.</value>
        public string ClientId { get; set; }

        public string TransformIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the partition table.
        /// </summary>
        /// <value>The partition table.</value>
        public string PartitionClientId { get; set; }

        public int ReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the entity def.
        /// </summary>
        /// <value>The entity def.</value>
        public string EntityDef { get; set; }

        /// <summary>
        /// Gets or sets the entity def label.
        /// </summary>
        /// <value>The entity def label.</value>
        public string EntityDefLabel { get; set; }

        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public EntityType EntityType { get; set; }

        /// <summary>
        /// Gets or sets the external refs.
        /// </summary>
        /// <value>The external refs.</value>
        public List<EntityExternalRef> ExternalRefs { get; set; }

        /// <summary>
        /// Backing Store For key
        /// </summary>
        private EntityKey _key;

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public EntityKey Key
        {
            get { return _key; }
            set { SetKey(value); }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the search results.
        /// </summary>
        /// <value>The search results.</value>
        public SearchResult SearchResults { get; set; }

        /// <summary>
        /// Gets or sets the source app.
        /// </summary>
        /// <value>The source app.</value>
        public string SourceApp { get; set; }

        /// <summary>
        /// Gets or sets the workflow contexts.
        /// </summary>
        /// <value>The workflow contexts.</value>
        public List<WorkflowContext> WorkflowContexts { get; set; }


        #endregion

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Key must not be null here.
            return Key.Id.ToString();
        }

        /// <summary>
        /// Adds an empty attribute of the specified type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">Type of the data.</param>
        public void AddEmptyAttribute(string name, EntityAttributeDataType dataType)
        {
            object data = null;
            switch (dataType)
            {
                case EntityAttributeDataType.Entity:
                    data = new EntitySet();
                    break;
                case EntityAttributeDataType.AutoNumber:
                    break;
                case EntityAttributeDataType.Boolean:
                    break;
                case EntityAttributeDataType.Currency:
                    break;
                case EntityAttributeDataType.Encrypted:
                    break;
                case EntityAttributeDataType.Date:
                    break;
                case EntityAttributeDataType.DateTime:
                    break;
                case EntityAttributeDataType.EmailAddress:
                    break;
                case EntityAttributeDataType.EntityLockState:
                    break;
                case EntityAttributeDataType.File:
                    break;
                case EntityAttributeDataType.Guid:
                    break;
                case EntityAttributeDataType.Integer:
                    break;
                case EntityAttributeDataType.Lookup:
                    break;
                case EntityAttributeDataType.Number:
                    break;
                case EntityAttributeDataType.Percentage:
                    break;
                case EntityAttributeDataType.PhoneNumber:
                    break;
                case EntityAttributeDataType.Selector:
                    break;
                case EntityAttributeDataType.SocialNetwork:
                    break;
                case EntityAttributeDataType.State:
                    break;
                case EntityAttributeDataType.Text:
                    break;
                case EntityAttributeDataType.TextTokenized:
                    break;
                case EntityAttributeDataType.Time:
                    break;
                case EntityAttributeDataType.UnlimitedText:
                    break;
                case EntityAttributeDataType.RichText:
                    break;
                case EntityAttributeDataType.Url:
                    break;
                case EntityAttributeDataType.Xml:
                    break;
                case EntityAttributeDataType.Default:
                    break;
                case EntityAttributeDataType.PartitionSelector:
                    break;
                case EntityAttributeDataType.TagBox:
                    break;
                case EntityAttributeDataType.AutoSequence:
                    break;
                default:
                    break;
            }

            AddAttribute(name, dataType, data);
        }

        /// <summary>
        /// Adds the attribute.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public EntityAttribute AddAttribute(string name, EntityAttributeDataType dataType, object value)
        {
            // A State value given as a string is parsed as XML into a lock state before the type
            // check; malformed XML throws from XElement.Parse.
            if (dataType == EntityAttributeDataType.State && value is string)
            {
                string lockStateString = value as string;
                value = new StateLoader<EntityLock, EntityLockStateEnum>().CreateFromXml(XElement.Parse(lockStateString));
            }

            if (!DataHelper.CheckDataIsValidForType(value, dataType))
            {
                // A null value that fails the check would throw a NullReferenceException here
                // while formatting the message, instead of the ArgumentException.
                throw new ArgumentException(string.Format("'{0}' is an invalid type for DataType '{1}'", value.GetType().Name, dataType), "value");
            }

            EntityAttribute attribute = new EntityAttribute(dataType, name, value);
            return AddAttribute(attribute);
        }

        /// <summary>
        /// Adds the attribute.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        public EntityAttribute AddAttribute(EntityAttribute attribute)
        {
            _attributes.Add(attribute);
            // A dotted name is indexed twice: under its full name and under the path without its
            // first segment, so "Order.Total" can also be found as "Total". A later attribute with
            // the same key replaces the earlier one in the lookup, while both stay in the list.
            string[] names = attribute.NameSegments;
            if (names.Length > 1)
            {
                string s = ObjectNameHelper.BuildPath(names, 1);
                if (_attributeLookup.ContainsKey(s))
                {
                    _attributeLookup.Remove(s);
                }
                _attributeLookup.Add(s, attribute);
            }

            if (_attributeLookup.ContainsKey(attribute.Name))
            {
                _attributeLookup.Remove(attribute.Name);
            }


            _attributeLookup.Add(attribute.Name, attribute);


            // A first segment ending in "*" is also indexed without the star, so "Lines*.Amount"
            // can be found as "Lines.Amount". The star is stripped from the shared segment array
            // after the full name was indexed, so the order of these steps matters.
            if (names[0].EndsWith("*"))
            {
                names[0] = names[0].Substring(0, names[0].Length - 1);
                string s = ObjectNameHelper.BuildPath(names, 0);

                if (_attributeLookup.ContainsKey(s))
                {
                    _attributeLookup.Remove(s);
                }

                _attributeLookup[s] = attribute;
            }

            return attribute;
        }

        /// <summary>
        /// Adds multiple attributes.
        /// </summary>
        /// <param name="attributes">The attributes.</param>
        public void AddAttributes(IEnumerable<EntityAttribute> attributes)
        {
            foreach (var attribute in attributes)
            {
                AddAttribute(attribute);
            }
        }

        /// <summary>
        /// Clears the attributes.
        /// </summary>
        public void ClearAttributes()
        {
            _attributeLookup.Clear();
            _attributes.Clear();
        }

        public void CopyAttribute(EntityAttribute attribute)
        {
            CopyAttribute(attribute, true);
        }

        public void CopyAttribute(EntityAttribute attribute, bool copyKeys)
        {
            CopyAttribute(attribute, copyKeys, true);
        }

        public void CopyAttribute(EntityAttribute attribute, bool copyKeys, bool copyClientId)
        {
            CopyAttribute(null, attribute, copyKeys, copyClientId);
        }

        /// <summary>
        /// The copy replaces every attribute already resolving to the name, so copying never leaves
        /// duplicates. A null attribute does nothing, not even the removal.
        /// </summary>
        public void CopyAttribute(string name, EntityAttribute attribute, bool copyKeys, bool copyClientId)
        {
            if (attribute != null)
            {
                if (name == null)
                {
                    name = attribute.Name;
                }
                RemoveAttribute(name);
                // Name is set on the copy after construction, so the copy can be stored under a
                // name other than the source's.
                EntityAttribute copy = new EntityAttribute(attribute, copyKeys, copyClientId) { Name = name };
                AddAttribute(copy);
            }
        }

        public void CopyAttribute(string name, EntityAttribute attribute)
        {
            CopyAttribute(name, attribute, true, true);
        }

        /// <summary>
        /// Resolves only attributes of this entity, never nested ones: an exact key, or for a
        /// two-part name its second segment. Setters and removal use this so that a dotted name
        /// never writes into a child entity.
        /// </summary>
        private EntityAttribute getFirstLevelAttribute(string name)
        {
            EntityAttribute firstLevelAtt;
            _attributeLookup.TryGetValue(name, out firstLevelAtt);
            if (firstLevelAtt != null)
            {
                return firstLevelAtt;
            }
            string[] names = ObjectNameHelper.GetNamedParts(name);
            if (names.Length == 1)
            {
                return null;
            }


            if (names.Length == 2 && _attributeLookup.TryGetValue(names[1], out firstLevelAtt))
            {
                return firstLevelAtt;
            }
            return null;
        }

        public bool HasMultipleAttributes(string name)
        {
            // Counts list entries, not lookup keys; duplicates exist only in the list because the
            // lookup holds one attribute per key.
            return Attributes.Where(x => x.Name == name).Count() > 1;
        }

        /// <summary>
        /// Operation to retrieve a specific entity attribute by name.  Can return nested sub-entity attributes.
        /// </summary>
        /// <param name="name">Name of the attribute to return.  Nested values are seperated by '.'.</param>
        /// <returns>Returns the attribute specified otherwise null if the attribute does not exist for the entity.</returns>
        public EntityAttribute GetAttribute(string name)
        {
            return findAttribute(this, name);
        }

        public EntityAttribute GetChildAttribute(string name)
        {
            EntityAttribute att;
            _attributeLookup.TryGetValue(name, out att);
            return att;
        }

        /// <summary>
        /// ChecksWhether or Not there is a child attribute
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool HasChildAttribute(string name)
        {
            return _attributeLookup.ContainsKey(name);
        }

        /// <summary>
        /// Walks a dotted path one level at a time. It first tries an exact key, then ever shorter
        /// prefixes until one resolves; if that prefix is an Entity attribute, the rest of the path
        /// is looked up in the first nested entity only. For "A.B.C" with only "A" found as an
        /// Entity, "B.C" is searched in A's first child.
        /// </summary>
        private EntityAttribute findAttribute(Entity entity, string path)
        {
            EntityAttribute att;
            entity._attributeLookup.TryGetValue(path, out att);
            if (att != null)
            {
                return att;
            }
            string[] names = ObjectNameHelper.GetNamedParts(path);
            if (names.Length == 1)
            {
                return null;
            }

            // length starts at one less than the segment count and is decremented before use, so
            // the first prefix tried drops the last segment. With three segments the prefixes are
            // the first two, then the first one.
            int length = names.Length - 1;
            while (length > 0 && att == null)
            {
                length--;
                string subPath = ObjectNameHelper.BuildPath(names, 0, length);
                att = findAttribute(entity, subPath);
            }

            if (att != null && att.DataType == EntityAttributeDataType.Entity)
            {
                // Only the first entity of the set is searched; later entities in a multi-valued
                // attribute are never reached by a path.
                Entity subEntity = (att.Value as EntitySet).Entities.FirstOrDefault();
                if (subEntity != null)
                {
                    string subPath = ObjectNameHelper.BuildPath(names, length + 1);
                    att = findAttribute(subEntity, subPath);
                    return att;
                }
            }


            // Last resort for a two-part name: the second segment alone, matching the suffix key
            // that AddAttribute stores for dotted names.
            if (names.Length == 2 && entity._attributeLookup.TryGetValue(names[1], out att))
            {
                return att;
            }


            return null;
        }

        /// <summary>
        /// Operation to retrieve a specific entity attribute's vlaue by name.
        /// </summary>
        /// <param name="name">Name of the attribute to return.  Nested values are seperated by '.'.</param>
        /// <returns>Returns the attribute value specified otherwise null if the attribute does not exist for the entity.</returns>
        public object GetAttributeValue(string name, object defaultValue = null)
        {
            EntityAttribute att = GetAttribute(name);
            if (att != null && att.Value != null)
            {
                return att.Value;
            }
            return defaultValue;
        }

        public IList<EntityAttribute> GetAttributes()
        {
            return Attributes;
        }

        public string GetClientId()
        {
            return ClientId;
        }

        public string GetTransformIdentifier()
        {
            return TransformIdentifier;
        }

        public string GetEntityDef()
        {
            return EntityDef;
        }

        public string GetEntityDefLabel()
        {
            return EntityDefLabel;
        }

        public EntityType GetEntityType()
        {
            return EntityType;
        }

        public List<EntityExternalRef> GetExternalRefs()
        {
            return ExternalRefs;
        }

        public EntityKey GetKey()
        {
            return Key;
        }

        public string GetLabel()
        {
            return Label;
        }

        public SearchResult GetSearchResults()
        {
            return SearchResults;
        }

        /// <summary>
        /// A missing source app is derived from EntityDef once and then cached in SourceApp.
        /// </summary>
        public string GetSourceApp()
        {
            if (string.IsNullOrEmpty(SourceApp))
            {
                SourceApp = ObjectNameHelper.GetAppNameFromRefValue(EntityDef);
            }
            return SourceApp;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public object GetValue(string attributeName)
        {
            EntityAttribute attribute = GetAttribute(attributeName);

            if (attribute != null)
            {
                return attribute.Value;
            }
            return null;
        }

        public string GetValueAutoNumber(string attributeName)
        {
            EntityAttribute att = GetAttribute(attributeName);
            if (att != null)
            {
                return att.Value as string;
            }
            return null;
        }

        public string GetValueAutoSequence(string attributeName)
        {
            EntityAttribute att = GetAttribute(attributeName);
            if (att != null)
            {
                return att.Value as string;
            }
            return null;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public bool GetValueBoolean(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (bool)value;
        }

        /// <summary>
        /// Gets the value of an attribute with a default value.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public bool GetValueBoolean(string attributeName, bool defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (bool)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public decimal GetValueCurrency(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (decimal)value;
        }

        /// <summary>
        /// Gets the value of an attribute with a default value
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public decimal GetValueCurrency(string attributeName, decimal defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (decimal)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public DateTime GetValueDate(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (DateTime)value;
        }

        /// <summary>
        /// Gets the the value or DateTime.MinValue if null.   Useful to ensure the DateTime is a valid SQL DateTime
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public DateTime GetValueDateOrDefault(string attributeName)
        {
            return GetValueDate(attributeName, DateTime.MinValue);
        }

        /// <summary>
        /// Gets the value of an attribute with a default value.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public DateTime GetValueDate(string attributeName, DateTime defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (DateTime)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public DateTime GetValueDateTime(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (DateTime)value;
        }

        public DateTime GetValueDateTimeOrDefault(string attributeName)
        {
            return GetValueDateTime(attributeName, DateTime.MinValue);
        }

        /// <summary>
        /// Gets the value of an attribute with a default value.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public DateTime GetValueDateTime(string attributeName, DateTime defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (DateTime)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public EntitySet GetValueEntity(string attributeName)
        {
            EntityAttribute attribute = GetAttribute(attributeName);
            // An attribute of another type gives null rather than an invalid cast.
            if (attribute != null && attribute.DataType != EntityAttributeDataType.Entity)
            {
                return null;
            }

            if (attribute != null && attribute.Value != null)
            {
                return (EntitySet)attribute.Value;
            }
            return null;
        }

        public EntitySet GetValueEntity(string attributeName, bool emptyEntitySetIfNull)
        {
            EntityAttribute attribute = GetAttribute(attributeName);
            if (attribute != null && attribute.DataType != EntityAttributeDataType.Entity)
            {
                return null;
            }

            if (attribute != null && attribute.Value != null)
            {
                return (EntitySet)attribute.Value;
            }
            if (!emptyEntitySetIfNull)
            {
                return null;
            }
            return new EntitySet();
        }

        public Entity GetValueEntitySingle(string attributeName)
        {
            EntitySet attribute = GetValueEntity(attributeName);


            // Returns null when the set holds zero or more than one entity, unlike
            // GetValueEntityFirst.
            if (attribute != null && attribute.Entities != null && attribute.Entities.Count == 1)
            {
                return attribute.GetEntity(0);
            }

            return null;
        }

        /// <summary>
        /// Gets the value entity first.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public Entity GetValueEntityFirst(string attributeName)
        {
            EntitySet attribute = GetValueEntity(attributeName);

            if (attribute != null && attribute.Entities != null)
            {
                // GetEntity(0) on an empty set is left to EntitySet; nothing here checks the
                // count.
                return attribute.GetEntity(0);
            }
            return null;

        }

        public List<Entity> GetValueEntityMultiple(string attributeName)
        {
            EntitySet attribute = GetValueEntity(attributeName);

            List<Entity> list = new List<Entity>();
            if (attribute != null)
            {
                list.AddRange(attribute.Entities);
            }

            return list;



        }
        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public Guid GetValueGuid(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            // The value is parsed from its text, so both a Guid and a Guid string are accepted;
            // another text throws FormatException.
            return Guid.Parse(value.ToString());
        }

        /// <summary>
        /// Gets the value of an attribute with a default value.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public Guid GetValueGuid(string attributeName, Guid defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return Guid.Parse(value.ToString());
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public Int64 GetValueInteger(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (Int64)value;
        }

        /// <summary>
        /// Gets the value of an attribute with a default value.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the attribute</returns>
        public Int64 GetValueInteger(string attributeName, Int64 defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (Int64)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public State<EntityLock, EntityLockStateEnum> GetValueLockState(string attributeName)
        {
            EntityAttribute attribute = GetAttribute(attributeName);
            if (attribute != null && attribute.Value != null)
            {
                return (State<EntityLock, EntityLockStateEnum>)attribute.Value;
            }
            return null;
        }

        /// <summary>
        /// Gets the value lookup.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public string GetValueLookup(string attributeName)
        {
            // A non-string value yields null through "as", while a missing value yields an empty
            // string.
            object value = GetValue(attributeName);
            if (value != null)
            {
                return value as string;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public decimal GetValueNumber(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (decimal)value;
        }

        public decimal GetValueNumber(string attributeName, decimal defaultValue)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return (decimal)value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Operation to get an attribute value based off an attribute's name
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public string GetValueText(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return value as string;
            }
            return String.Empty;
        }

        /// <summary>
        /// The hub path overload pair records the first non-empty value as the initial one, so
        /// later changes can be detected.
        /// </summary>
        public string HubPath()
        {
            return _hubPath;
        }

        public Entity HubPath(string hubPath)
        {
            _hubPath = hubPath;

            if (string.IsNullOrEmpty(_initialHubPath))
            {
                _initialHubPath = hubPath;
            }
            return this;
        }

        public bool IsHubPathModified()
        {
            if (_initialHubPath == _hubPath)
            {
                return false;
            }

            // null and empty count as the same path, so changing null to "" is not a modification.
            if (string.IsNullOrEmpty(_initialHubPath) && string.IsNullOrEmpty(_hubPath))
            {
                return false;
            }

            return true;
        }


        public int? AccessLevel()
        {
            return _accessLevel;
        }
        /// <summary>
        /// Only a real change is stored. The first non-null level becomes the initial one when none
        /// was recorded, so setting it once never counts as modified.
        /// </summary>
        public Entity AccessLevel(int? accessLevel)
        {
            if (_accessLevel != accessLevel)
            {
                _accessLevel = accessLevel;
                if (_initialAccessLevel == null)
                {
                    _initialAccessLevel = accessLevel;
                }
            }
            return this;
        }

        public void SetAccessLevel(int accessLevel)
        {
            AccessLevel(accessLevel);
        }


        public bool IsAccesLevelModified()
        {
            if (_initialAccessLevel != _accessLevel)
            {
                return true;
            }

            return false;
        }


        public bool? HasRestrictedChildren()
        {
            return _hasRestrictedChildren;
        }

        public Entity SetHasRestrictedChildren(bool hasRestrictedChildren)
        {
            _hasRestrictedChildren = hasRestrictedChildren;
            return this;
        }


        /// <summary>
        /// Gets the currency rate id.
        /// </summary>
        public long? CurrencyRateId()
        {
            // Read at first level only, through IsValueEmpty; a value stored under a longer dotted
            // name is not seen.
            if (!IsValueEmpty("CurrencyRateId"))
            {
                return GetValueInteger("CurrencyRateId");
            }

            return null;
        }


        /// <summary>
        /// Sets the currency rate id.
        /// </summary>
        public Entity CurrencyRateId(long? currencyRateId, decimal? rateToDomain = null, decimal rateToDocument = 1)
        {
            if (currencyRateId != null)
            {
                SetValueInteger("CurrencyRateId", (long)currencyRateId);
            }
            else
            {
                RemoveAttribute("CurrencyRateId");
            }

            return this;
        }

        /// <summary>
        /// Sets the currency rate, so the unit price can be dynamically calculated / adjusted based on the rate id and rates.
        /// </summary>
        public Entity CurrencyRate(long? currencyRateId, decimal? rateToDomain = null, decimal? rateToDocument = null, bool updateLastModifiedDate = false)
        {
            if (currencyRateId != null)
            {
                SetValueInteger("CurrencyRateId", (long)currencyRateId);
                if (rateToDomain != null)
                {
                    SetValueNumber("CurrencyRateToDomain", (decimal)rateToDomain);
                }
                if (rateToDocument != null)
                {
                    SetValueNumber("CurrencyRateToDocument", (decimal)rateToDocument);
                }
                if(updateLastModifiedDate)
                {
                    SetValueDateTime("CurrencyRateLastModifiedDateTime", DateTime.UtcNow);
                }
            }
            else
            {
                // Only the id is removed when it becomes null; previously stored rates and the
                // modified time stay.
                RemoveAttribute("CurrencyRateId");
            }

            return this;
        }

        public string CurrencyCode()
        {
            return GetValueText("CurrencyCode");
        }

        public Entity CurrencyCode(string currencyCode)
        {
            SetValueText("CurrencyCode", currencyCode);
            return this;
        }

        public long? LastRemoveInstance()
        {
            return _lastRemoveInstance;
        }

        /// <summary>
        /// Sets the last remove instance.
        /// </summary>
        /// <param name="lastRemoveInstance"></param>
        public Entity LastRemoveInstance(long? lastRemoveInstance)
        {
            _lastRemoveInstance = lastRemoveInstance;
            return this;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public string GetValueRichText(string attributeName)
        {
            return GetValueUnlimitedText(attributeName);
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public string GetValueUnlimitedText(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value != null)
            {
                return value as string;
            }
            return String.Empty;
        }

        /// <summary>
        /// Gets the value of an attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public XElement GetValueXml(string attributeName)
        {
            EntityAttribute attribute = GetAttribute(attributeName);
            if (attribute != null && attribute.Value != null)
            {
                return attribute.Value as XElement;
            }
            return null;
        }

        public List<WorkflowContext> GetWorkflowContexts()
        {
            return WorkflowContexts;
        }




        /// <summary>
        /// Operation to test whether or not this entity has a specific attribute.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <returns>true if the attribute exists, otherwise false.</returns>
        public bool HasAttribute(string name)
        {
            return GetAttribute(name) != null;
        }

        /// <summary>
        /// Operation to test whether or not an attribute is empty or not.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <returns>true if the attribute is empty, otherwise false.</returns>
        [Obsolete]
        public bool IsEmpty(string name)
        {
            EntityAttribute att = GetAttribute(name);
            if (att == null)
            {
                return true;
            }
            return att.IsEmpty();
        }

        public bool IsValueEmpty(string name)
        {
            EntityAttribute att = getFirstLevelAttribute(name);
            if (att == null)
            {
                return true;
            }
            return att.IsEmpty();
        }

        /// <summary>
        /// Operation to remove an entity attribute based of a name.
        /// </summary>
        /// <param name="name">The name of the attribute to remove.</param>
        public void RemoveAttribute(string name)
        {

            // Removal runs until no attribute with the resolved name is left, since AddAttribute
            // keeps duplicates in the list. Both the full key and the key after the first dot are
            // dropped from the lookup, mirroring how AddAttribute indexed them.
            EntityAttribute att = getFirstLevelAttribute(name);
            if (att != null)
            {
                bool removeSucceeded = false;
                do
                {
                    removeSucceeded = false;
                    // Iterates backwards so RemoveAt does not shift the indexes still to be
                    // visited.
                    for (int i = Attributes.Count - 1; i >= 0; i--)
                    {
                        if (Attributes[i].Name == att.Name)
                        {
                            _attributes.RemoveAt(i);
                            int index = att.Name.IndexOf('.');
                            if (index > 0)
                            {
                                string s = att.Name.Substring(index + 1);
                                _attributeLookup.Remove(s);
                            }
                            _attributeLookup.Remove(att.Name);
                            removeSucceeded = true;
                        }
                    }
                }
                while ((att = getFirstLevelAttribute(name)) != null && removeSucceeded);
            }
        }


        /// <summary>
        /// Resolves an attribute path to its value. If the path refers into another entity, the
        /// referenced entity's attributes are searched for the rest of the path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public object ResolveAttribute(string path)
        {
            // Unlike GetAttribute, this searches the attribute lists with name comparison instead
            // of the lookup. Unmatched trailing segments are pushed onto parentSibling; when a
            // prefix matches an Entity attribute, the search moves into its first entity and
            // continues with the next pushed segment. For "A.B.C" where only "A" matches,
            // parentSibling becomes ["B","C"], then "B" is searched inside A's first entity.
            string currentPath = path;
            List<string> parentSibling = new List<string>();
            EntityAttribute entityAttribute = null;
            IList<EntityAttribute> attributes = Attributes;

            // even if path ends with empty string we are going to through last part and solve it when attribute has
            // multiple segments.
            while (string.IsNullOrEmpty(currentPath) == false)
            {
                entityAttribute = attributes.FirstOrDefault(att => ObjectNameHelper.AttributeNamesAreEqual(att.Name, currentPath));
                if (entityAttribute == null)
                {
                    // this means exact match path is not found, now we could remove top level from the path and re-examine and break the loop if no match found
                    var lastIndex = currentPath.LastIndexOf('.');
                    if(lastIndex > 0)
                    {
                        // Insert at the front keeps the segments in path order, so the segment
                        // nearest the matched prefix is consumed first.
                        parentSibling.Insert(0, currentPath.Substring(lastIndex + 1));
                        currentPath = currentPath.Substring(0, lastIndex);
                    }
                    else
                    {
                        currentPath = string.Empty;
                    }
                }
                else if (parentSibling.Count > 0 && entityAttribute.DataType == EntityAttributeDataType.Entity)
                {
                    var entityAttributeValue = entityAttribute.Value as EntitySet;
                    if(entityAttributeValue != null && entityAttributeValue.Entities.Count > 0)
                    {
                        attributes = entityAttributeValue.Entities[0].Attributes;
                        currentPath = parentSibling[0];
                        parentSibling.RemoveAt(0);
                    }
                    else
                    {
                        currentPath = string.Empty;
                    }
                }
                else
                {
                    // A match that is not an Entity, or a full match with nothing left, ends the
                    // loop; its value is returned even when segments remain unconsumed.
                    currentPath = string.Empty;
                }
            };

            if (entityAttribute != null)
            {
                return entityAttribute.Value;
            }

            return null;
        }

        public void SetAttribute(List<EntityAttribute> value)
        {
            Attributes = value;
        }

        public void SetClientId(string value)
        {
            ClientId = value;
        }

        public void SetEntityDef(string value)
        {
            EntityDef = value;
        }

        public void SetEntityDefLabel(string value)
        {
            EntityDefLabel = value;
        }

        public void SetEntityType(EntityType value)
        {
            EntityType = value;
        }

        public void SetExternalRefs(List<EntityExternalRef> value)
        {
            ExternalRefs = value;
        }

        public void SetKey(EntityKey value)
        {
            SetKey(value, null);
        }

        /// <summary>
        /// An explicit client id wins. Otherwise a new entity (Id 0) keeps an existing client id or
        /// takes the next number from a process-wide counter, and a saved entity takes its key's
        /// text. Interlocked keeps the counter unique across threads.
        /// </summary>
        public void SetKey(EntityKey value, string clientId)
        {
            _key = value;
            if (!string.IsNullOrEmpty(clientId))
            {
                ClientId = clientId;
            }
            else if (value.Id == 0)
            {
                if (string.IsNullOrEmpty(this.ClientId))
                {
                    ClientId = Interlocked.Increment(ref _currentClientId).ToString();
                }
            }
            else
            {
                ClientId = value.ToString();
            }
        }

        public void SetLabel(string value)
        {
            Label = value;
        }

        public void SetSearchResults(SearchResult value)
        {
            SearchResults = value;
        }

        public void SetSourceApp(string value)
        {
            SourceApp = value;
        }

        public EntityAttribute SetValue(string attributeName, EntityAttributeDataType dataType, object value)
        {
            return SetValue(attributeName, dataType, value, false);
        }

        public EntityAttribute SetValue(string attributeName, EntityAttributeDataType dataType, object value, bool overrideDataType)
        {
            return SetValue(attributeName, dataType, value, overrideDataType ? SetValueOptions.OverrideDataType : SetValueOptions.None);
        }

        /// <summary>
        /// Updates an existing first-level attribute in place or adds a new one. The old value is
        /// taken before it is overwritten so observers receive both. The data type changes only
        /// with OverrideDataType; without it the stored type stays and the new value may not match
        /// it. The value is not checked against the type here, unlike AddAttribute.
        /// </summary>
        public EntityAttribute SetValue(string attributeName, EntityAttributeDataType dataType, object value, SetValueOptions options)
        {
            object oldValue = null;
            EntityAttribute attribute = getFirstLevelAttribute(attributeName);
            if (attribute != null)
            {
                if (options.HasFlag(SetValueOptions.OverrideDataType))
                {
                    attribute.DataType = dataType;
                }
                oldValue = attribute.Value;
                attribute.Value = value;
            }
            else
            {
                attribute = new EntityAttribute(dataType, attributeName, value);
                AddAttribute(attribute);
            }

			if (options.HasFlag(SetValueOptions.SetIncludeDefault))
			{
                attribute.SetIncludeDefaultMode(true);
			}

            // Observers are notified even when the new value equals the old one.
            notifyValueObservers(attribute, oldValue, value);

            return attribute;
        }


        private List<IEntityAttributeValueObserver> _valueObservers;

        public void AddValueObserver(IEntityAttributeValueObserver valueObserver)
        {
            if(_valueObservers == null)
            {
                _valueObservers = new List<IEntityAttributeValueObserver>();
            }

            _valueObservers.Add(valueObserver);
        }

        public void RemoveValueObserver(IEntityAttributeValueObserver valueObserver)
        {
            if(_valueObservers != null && _valueObservers.Contains(valueObserver))
            {
                _valueObservers.Remove(valueObserver);
            }
        }

        /// <summary>
        /// Change notification for SetValue and SetValueEntity only; AddAttribute, RemoveAttribute
        /// and CopyAttribute raise no notification.
        /// </summary>
        private void notifyValueObservers(EntityAttribute attribute, object oldValue, object newValue)
        {
            if(_valueObservers != null && _valueObservers.Any())
            {
                var args = new EntityAttributeValueChangedArgs(this, attribute, oldValue, newValue);
                // Observers run in the order added; an observer that adds or removes observers
                // during the callback makes the foreach throw.
                foreach(var observer in _valueObservers)
                {
                    observer.OnValueChanged(args);
                }
            }
        }

        /// <summary>
        /// Sets the value of an attribute as an empty AutoNumber.  The real value is actually set on the server side after saving.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueAutoNumberEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.AutoNumber, null);
        }

        /// <summary>
        /// Sets the value of an AutoNumber attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueAutoNumber(string attributeName, string value)
        {
            return SetValueAutoNumber(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of an AutoNumber attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueAutoNumber(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.AutoNumber, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty AutoSequence.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueAutoSequenceEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.AutoSequence, null);
        }

        /// <summary>
        /// Sets the value of an AutoSequence attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueAutoSequence(string attributeName, string value)
        {
            return SetValueAutoSequence(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of an AutoSequence attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueAutoSequence(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.AutoSequence, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Boolean.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueBooleanEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Boolean, null);
        }

        /// <summary>
        /// Sets the value of a Boolean attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueBoolean(string attributeName, bool value)
        {
            return SetValueBoolean(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Boolean attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueBoolean(string attributeName, bool value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Boolean, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Currency.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueCurrencyEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Currency, null);
        }

        /// <summary>
        /// Sets the value of a Currency attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueCurrency(string attributeName, decimal value)
        {
            return SetValueCurrency(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Currency attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueCurrency(string attributeName, decimal currency, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Currency, currency, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Date.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueDateEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Date, null);
        }

        /// <summary>
        /// Sets the value of a Date attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueDate(string attributeName, DateTime value)
        {
            return SetValueDate(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Date attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueDate(string attributeName, DateTime value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Date, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty DateTime.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueDateTimeEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.DateTime, null);
        }

        /// <summary>
        /// Sets the value of a DateTime attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueDateTime(string attributeName, DateTime value)
        {
            return SetValueDateTime(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a DateTime attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueDateTime(string attributeName, DateTime value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.DateTime, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Entity.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueEntityEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Entity, new EntitySet());
        }

        /// <summary>
        /// Sets the value of an Entity attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="entity">Value of the attribute.</param>
        public EntityAttribute SetValueEntity(string attributeName, EntitySet entitySet)
        {
            return SetValueEntity(attributeName, entitySet, EntityReferenceType.Default, SetValueOptions.None);
        }

        public EntityAttribute SetValueEntity(string attributeName, EntitySet entitySet, SetValueOptions options)
        {
            return SetValueEntity(attributeName, entitySet, EntityReferenceType.Default, options);
        }
        public EntityAttribute SetValueEntity(string attributeName, EntitySet entitySet, EntityReferenceType referenceType)
        {
            return SetValueEntity(attributeName, entitySet, referenceType, SetValueOptions.None);
        }

        public EntityAttribute SetValueEntity(string attributeName, Entity entity)
        {
            return SetValueEntity(attributeName, entity, EntityReferenceType.Default, SetValueOptions.None);
        }

        public EntityAttribute SetValueEntity(string attributeName, Entity entity, SetValueOptions options)
        {
            return SetValueEntity(attributeName, entity, EntityReferenceType.Default, options);
        }

        public EntityAttribute SetValueEntity(string attributeName, Entity entity, EntityReferenceType referenceType)
        {
            return SetValueEntity(attributeName, entity, referenceType, SetValueOptions.None);
        }

		/// <summary>
		/// Sets the value entity reference. The reference entity is based on the given entity but contains
        /// no attributes and uses its same key and entitydef. The reference will be based off of the reference ID
        /// if the entity has no key.
		/// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="entity">the entity to create the reference from.</param>
        /// <returns>The entity attribute</returns>
        public EntityAttribute SetValueEntityReference(string attributeName, Entity entity)
        {
            // A reference carries only def, key, client id and ReferenceId, no attributes. A
            // source without a client id gets a new Guid written back to it, so source and
            // reference share the id.
            Entity reference;
            if (entity.Key != null)
            {
                // A saved key (Id not 0) keeps its client id as given, even when empty; SetKey
                // then derives one from the key.
                if (entity.Key.Id == 0L && string.IsNullOrEmpty(entity.ClientId))
                {
                    entity.ClientId = Guid.NewGuid().ToString();
                }

                reference = new Entity(entity.EntityDef, entity.Key, entity.ClientId);
            }
            else
            {
                if (string.IsNullOrEmpty(entity.ClientId))
                {
                    entity.ClientId = Guid.NewGuid().ToString();
                }
                reference = new Entity(entity.EntityDef);
                reference.ClientId = entity.ClientId;
            }

            reference.ReferenceId = entity.ReferenceId;

            return SetValueEntity(attributeName, reference);
        }

        public EntityAttribute SetValueEntity(string attributeName, Entity entity, EntityReferenceType referenceType, SetValueOptions options)
        {
            if (entity == null)
            {
                throw new ArgumentException("Attribute " + attributeName + ": Cannot Call SetValueEntity with a null entity");
            }

            EntitySet entitySet = new EntitySet();
            entitySet.Entities.Add(entity);
            return SetValueEntity(attributeName, entitySet, referenceType, options);
        }

        public EntityAttribute SetValueEntity(string attributeName, List<Entity> entities)
        {
            return SetValueEntity(attributeName, entities, EntityReferenceType.Default, SetValueOptions.None);
        }

        public EntityAttribute SetValueEntity(string attributeName, List<Entity> entities, SetValueOptions options)
        {
            return SetValueEntity(attributeName, entities, EntityReferenceType.Default, options);
        }

        public EntityAttribute SetValueEntity(string attributeName, List<Entity> entities, EntityReferenceType referenceType)
        {
            return SetValueEntity(attributeName, entities, referenceType, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of an Entity attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="entity">Value of the attribute.</param>
        public EntityAttribute SetValueEntity(string attributeName, List<Entity> entities, EntityReferenceType referenceType, SetValueOptions options)
        {
            var entitySet = new EntitySet();
            if (entities != null)
            {
                entitySet.Entities.AddRange(entities);
            }

            return SetValueEntity(attributeName, entitySet, referenceType, options);
        }

        /// <summary>
        /// Same in-place update as SetValue, but the reference type is always overwritten,
        /// including back to Default by the shorter overloads.
        /// </summary>
        public EntityAttribute SetValueEntity(string attributeName, EntitySet entitySet, EntityReferenceType referenceType, SetValueOptions options)
        {
            object oldValue = null;
            EntityAttribute attribute = getFirstLevelAttribute(attributeName);
            if (attribute != null)
            {
                oldValue = attribute.Value;
                attribute.Value = entitySet;
            }
            else
            {
                attribute = new EntityAttribute(EntityAttributeDataType.Entity, attributeName, entitySet);
                AddAttribute(attribute);
            }

            attribute.ReferenceType = referenceType;

			if (options.HasFlag(SetValueOptions.SetIncludeDefault))
			{
				attribute.SetIncludeDefaultMode(true);
			}

            notifyValueObservers(attribute, oldValue, entitySet);

            return attribute;
        }

        /// <summary>
        /// Sets the value of a Entity attribute from a file item.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="fileItem">Value of the attribute.</param>
        public EntityAttribute SetValueFile(string attributeName, FileItem fileItem)
        {
            return SetValueFile(attributeName, fileItem, null);
        }

        /// <summary>
        /// Without an explicit key the file entity is placed in this entity's partition; Key must
        /// not be null.
        /// </summary>
        public EntityAttribute SetValueFile(string attributeName, FileItem fileItem, EntityKey fileEntityKey)
        {
            if (fileEntityKey == null)
            {
                fileEntityKey = new EntityKey
                {
                    PartitionId = Key.PartitionId
                };
            }


            var value = FileHelper.GetSaveFileEntityFromFileItem(fileItem, fileEntityKey);
            return SetValueEntity(attributeName, value);
        }

        /// <summary>
        /// Sets the value of a Entity attribute from a file items.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueFile(string attributeName, IEnumerable<FileItem> fileItems)
        {
            // Each file entity gets its own copy of this key, placing it in this entity's partition.
            var key = new EntityKey();
            key.PartitionId = Key.PartitionId;
            var entitySet = new EntitySet();

            foreach (var fileItem in fileItems)
            {
                var entity = FileHelper.GetSaveFileEntityFromFileItem(fileItem, new EntityKey(key));
                entitySet.Entities.Add(entity);
            }


            return SetValueEntity(attributeName, entitySet);

        }



        /// <summary>
        /// Sets the value of an attribute as an empty Guid.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueGuidEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Guid, null);
        }

        /// <summary>
        /// Sets the value of a Guid attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueGuid(string attributeName, Guid value)
        {
            return SetValueGuid(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Guid attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueGuid(string attributeName, Guid value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Guid, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Integer.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueIntegerEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Integer, null);
        }

        /// <summary>
        /// Sets the value of an Integer attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueInteger(string attributeName, long value)
        {
            return SetValueInteger(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of an Integer attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueInteger(string attributeName, long value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Integer, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty LockState.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueLockStateEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.EntityLockState, null);
        }

        /// <summary>
        /// Sets the value of a LockState attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueLockState(string attributeName, State<EntityLock, EntityLockStateEnum> value)
        {
            return SetValueLockState(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a LockState attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueLockState(string attributeName, State<EntityLock, EntityLockStateEnum> value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.EntityLockState, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Lookup.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueLookupEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Lookup, null);
        }

        /// <summary>
        /// Sets the value of a Lookup attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueLookup(string attributeName, string value)
        {
            return SetValueLookup(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Lookup attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueLookup(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Lookup, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Number.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueNumberEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Number, null);
        }

        /// <summary>
        /// Sets the value of a Number attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueNumber(string attributeName, decimal number)
        {
            return SetValueNumber(attributeName, number, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Number attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueNumber(string attributeName, decimal number, bool overrideDataType)
        {
            return SetValueNumber(attributeName, number, overrideDataType ? SetValueOptions.OverrideDataType : SetValueOptions.None);
        }


        /// <summary>
        /// Sets the value of a Number attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueNumber(string attributeName, decimal value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Number, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Text.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueTextEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Text, null);
        }

        /// <summary>
        /// Sets the value of a Text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueText(string attributeName, string value)
        {
            return SetValueText(attributeName, value, SetValueOptions.None);
        }


        /// <summary>
        /// Sets the value of a Text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueText(string attributeName, string value, bool overrideDataType)
        {
            return SetValueText(attributeName, value, overrideDataType ? SetValueOptions.OverrideDataType : SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueText(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Text, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty Time.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueTimeEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Time, null);
        }

        /// <summary>
        /// Sets the value of a Time attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueTime(string attributeName, DateTime value)
        {
            return SetValueTime(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a Time attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueTime(string attributeName, DateTime value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Time, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as empty, based on the given data type.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueEmpty(string attributeName, int dataType)
        {
            // dataType is cast without a range check, so any int is accepted as a data type.
            return SetValue(attributeName, (EntityAttributeDataType)dataType, null);
        }

        /// <summary>
        /// Operation to get an attribute value based off an attribute's name
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Value of the attribute</returns>
        public DateTime GetValueTime(string attributeName)
        {
            object value = GetValue(attributeName);
            if (value == null)
            {
                throw new ValueNullException(attributeName);
            }
            return (DateTime)value;
        }

        /// <summary>
        /// Gets the the value or DateTime.MinValue if null.   Useful to ensure the DateTime is a valid SQL DateTime
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public DateTime GetValueTimeOrDefault(string attributeName)
        {
            object value = GetValue(attributeName);
            return value != null ? (DateTime)value : DateTime.MinValue;
        }

        /// <summary>
        /// Sets the value of an attribute as an empty UnlimitedText.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueUnlimitedTextEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.UnlimitedText, null);
        }

        /// <summary>
        /// Sets the value of an unlimited text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueUnlimitedText(string attributeName, string value)
        {
            return SetValueUnlimitedText(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a unlimited text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueUnlimitedText(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.UnlimitedText, value, options);
        }

        /// <summary>
        /// Sets the value of an attribute as an empty RichText.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueRichTextEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.RichText, null);
        }

        /// <summary>
        /// Sets the value of a rich text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueRichText(string attributeName, string value)
        {
            return SetValueRichText(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of a rich text attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueRichText(string attributeName, string value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.RichText, value, options);
        }


        /// <summary>
        /// Sets the value of an attribute as an empty Xml.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        public EntityAttribute SetValueXmlEmpty(string attributeName)
        {
            return SetValue(attributeName, EntityAttributeDataType.Xml, null);
        }

        /// <summary>
        /// Sets the value of an Xml attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueXml(string attributeName, XElement value)
        {
            return SetValueXml(attributeName, value, SetValueOptions.None);
        }

        /// <summary>
        /// Sets the value of an Xml attribute.
        /// </summary>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public EntityAttribute SetValueXml(string attributeName, XElement value, SetValueOptions options)
        {
            return SetValue(attributeName, EntityAttributeDataType.Xml, value, options);
        }

        public void SetWorfklowContexts(List<WorkflowContext> value)
        {
            WorkflowContexts = value;
        }



        /// <summary>
        /// Entities sharing a key Id collapse to the first of them; the list must not hold entities
        /// with a null Key.
        /// </summary>
        public void Involve(string attributeName, List<Entity> entities)
        {
            var entitiesById = entities.GroupBy(
                o => o.Key.Id
                ).ToDictionary(
                    o => o.Key,
                    o => o.First());

            Involve(attributeName, entitiesById);
        }

        /// <summary>
        /// Replaces children of the attribute with the given entities where the key Id matches and
        /// keeps the rest in order. A missing or non-Entity attribute is left unchanged, and no
        /// attribute is created.
        /// </summary>
        public void Involve(string attributeName, IDictionary<long, Entity> entitiesById)
        {
            EntitySet entityList = GetValueEntity(attributeName);

            if (entityList == null)
            {
                return;
            }

            EntitySet newEntityList = new EntitySet();

            foreach(Entity child in entityList)
            {
                Entity involvedChild;
                if (entitiesById.TryGetValue(child.Key.Id, out involvedChild))
                {
                    newEntityList.AddEntity(involvedChild);
                }
                else
                {
                    newEntityList.AddEntity(child);
                }
            }

            SetValueEntity(attributeName, newEntityList);
        }

        public DataInputSource GetAttributeInputSource(string attributeName)
        {

            EntityAttribute attr = GetAttribute(attributeName);
            if (attr != null)
            {
                return attr.DataInputSource;
            }
            return DataInputSource.Default;
        }

        public string XmlString
        {
            get
            {
                // Serialises a key-preserving copy so the loader never works on this instance; the
                // scope applies the given service options only while the XML is built.
                using (new ServiceOptionsScope(new ServiceOptions(true, true)))
                {
                    return new EntityLoader((SessionInstance)null).CreateXml(new Entity(this, true, true)).ToString();
                }
            }
        }

        //Method to remove any Invalid XML string/chars from entity
        public void RemoveInvalidXmlCharacters()
        {
            // Only text-like types are cleaned; nested entities are cleaned recursively, and each
            // nested Entity value must be an EntitySet or the cast result is null and Entities
            // throws.
            if (Attributes != null)
            {
                foreach (EntityAttribute attr in Attributes)
                {
                    if (attr.Value != null)
                    {
                        switch (attr.DataType)
                        {
                            case EntityAttributeDataType.EmailAddress:
                            case EntityAttributeDataType.Lookup:
                            case EntityAttributeDataType.PhoneNumber:
                            case EntityAttributeDataType.SocialNetwork:
                            case EntityAttributeDataType.Text:
                            case EntityAttributeDataType.TextTokenized:
                            case EntityAttributeDataType.UnlimitedText:
                            case EntityAttributeDataType.RichText:
                            case EntityAttributeDataType.Url:
                                if (!string.IsNullOrEmpty((attr.Value as String)))
                                {
                                    attr.Value = XmlHelper.CleanString((attr.Value as String));
                                }
                                break;
                            case EntityAttributeDataType.Entity:
                                EntitySet entitySet = attr.Value as EntitySet;
                                if (entitySet.Entities != null && entitySet.Entities.Count > 0)
                                {
                                    (attr.Value as EntitySet).Entities.ForEach(e => e.RemoveInvalidXmlCharacters());
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
