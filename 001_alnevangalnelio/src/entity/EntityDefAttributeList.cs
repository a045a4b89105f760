/*
 * Keeps attribute definitions in insertion order alongside lookup indexes by name, data type and
 * attribute type, a set of all names, a set of non-core names, and sublists of unique-in-hierarchy
 * and non-persisted definitions. Add and Remove update the ordered list and all of these together.
 * Add first removes any definition already filed under the same name, so each name maps to one
 * definition. Each flag is read once when a definition is added, so editing a definition already
 * in the list leaves it in its old groups. Get and Has reduce a composite name to its object name
 * before looking it up.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.utility;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity
{
    public class EntityDefAttributeList : IEnumerable<EntityDefAttribute>, IList<EntityDefAttribute>
    {
        private List<EntityDefAttribute> _attributeDefs;
        private Dictionary<string, EntityDefAttribute> _attributeDefsByName;
        private MultiValueDictionary<EntityAttributeDataType, EntityDefAttribute> _attributeDefsByDataType;
        private MultiValueDictionary<EntityAttributeType, EntityDefAttribute> _attributeDefsByType;
        private HashSet<string> _attributeNames;
        /// <summary>
        /// These sublists are created by the first Add that needs them and reset to null by Clear;
        /// while they are null their getters return an empty sequence and Remove skips them.
        /// </summary>
        private List<EntityDefAttribute> _uniqueInHierarchyAttributes;
        private List<EntityDefAttribute> _nonPersistedAttributes;
        private HashSet<string> _nonCoreAttributeNames;

        public EntityDefAttributeList()
        {
            _attributeDefs = new List<EntityDefAttribute>();
            _attributeDefsByName = new Dictionary<string, EntityDefAttribute>();
            _attributeDefsByDataType = new MultiValueDictionary<EntityAttributeDataType, EntityDefAttribute>();
            _attributeDefsByType = new MultiValueDictionary<EntityAttributeType, EntityDefAttribute>();
            _attributeNames = new HashSet<string>();
            _nonCoreAttributeNames = new HashSet<string>();
        }

        //不完全复制
        public EntityDefAttributeList(EntityDefAttributeList attributeDefs)
        : this()
        {
            // Each entry passes through EntityDefAttribute's copy constructor and Add rebuilds
            // every index for the copies, so edits to the new list's definitions do not reach the
            // objects of the source list.
            foreach (EntityDefAttribute attributeDef in attributeDefs)
            {
                Add(new EntityDefAttribute(attributeDef));
            }
        }
        public void Add(EntityDefAttribute entityDefAttribute)
        {
            // Replacing a name removes the old definition from every index and appends the new one
            // at the end, so replacement changes the order: with A, B, C in the list, adding a new
            // B leaves A, C, B.
            if (_attributeDefsByName.ContainsKey(entityDefAttribute.Name))
            {
                EntityDefAttribute removeItem = Get(entityDefAttribute.Name);
                Remove(removeItem);
            }
            _attributeDefs.Add(entityDefAttribute);
            _attributeDefsByName[entityDefAttribute.Name] = entityDefAttribute;
            _attributeDefsByDataType.Add(entityDefAttribute.DataType, entityDefAttribute);
            _attributeDefsByType.Add(entityDefAttribute.Type, entityDefAttribute);
            _attributeNames.Add(entityDefAttribute.Name);
            if (entityDefAttribute.IsUniqueInHierarchy)
            {
                if (_uniqueInHierarchyAttributes == null)
                {
                    _uniqueInHierarchyAttributes = new List<EntityDefAttribute>();
                }
                _uniqueInHierarchyAttributes.Add(entityDefAttribute);
            }
            // Only an explicit BooleanType.False lands here; the default of BooleanType.True, or
            // any other value, keeps the definition out of this sublist.
            if (entityDefAttribute.IsPersisted == BooleanType.False)
            {
                if (_nonPersistedAttributes == null)
                {
                    _nonPersistedAttributes = new List<EntityDefAttribute>();
                }
                _nonPersistedAttributes.Add(entityDefAttribute);
            }
            if (!entityDefAttribute.IsCore)
            {
                _nonCoreAttributeNames.Add(entityDefAttribute.Name);
            }
        }

        public void Clear()
        {
            _attributeDefs.Clear();
            _attributeDefsByName.Clear();
            _attributeDefsByDataType.Clear();
            _attributeDefsByType.Clear();
            _attributeNames.Clear();
            _nonCoreAttributeNames.Clear();
            _uniqueInHierarchyAttributes = null;
            _nonPersistedAttributes = null;
        }

        /// <summary>
        /// Undoes each step of Add; the null-conditional calls cover sublists that were never
        /// created.
        /// </summary>
        public void Remove(EntityDefAttribute entityDefAttribute)
        {
            _attributeDefs.Remove(entityDefAttribute);
            _attributeDefsByName.Remove(entityDefAttribute.Name);
            _attributeDefsByDataType.RemoveValue(entityDefAttribute.DataType, entityDefAttribute);
            _attributeDefsByType.RemoveValue(entityDefAttribute.Type, entityDefAttribute);
            _attributeNames.Remove(entityDefAttribute.Name);
            _nonCoreAttributeNames.Remove(entityDefAttribute.Name);
            _uniqueInHierarchyAttributes?.Remove(entityDefAttribute);
            _nonPersistedAttributes?.Remove(entityDefAttribute);
        }

        /// <summary>
        /// ObjectNameHelper reduces a composite name to its object name before the lookup. An
        /// unknown name yields null, because TryGetValue leaves the out value at its default.
        /// GetExact below skips the reduction and matches the key exactly as given.
        /// </summary>
        public EntityDefAttribute Get(string name)
        {
            EntityDefAttribute attributeDef;

            string attributeName = ObjectNameHelper.IsCompositeName(name) ?
                ObjectNameHelper.GetObjectNameFromRefValue(name) : name;

            _attributeDefsByName.TryGetValue(attributeName, out attributeDef);

            return attributeDef;
        }

        public EntityDefAttribute GetExact(string name)
        {
            _attributeDefsByName.TryGetValue(name, out EntityDefAttribute attributeDef);
            return attributeDef;
        }

        public bool Has(string name)
        {
            string attributeName = ObjectNameHelper.IsCompositeName(name) ?
                ObjectNameHelper.GetObjectNameFromRefValue(name) : name;

            return _attributeDefsByName.ContainsKey(attributeName);
        }

        public bool Has(EntityAttributeDataType dataType)
        {
            return _attributeDefsByDataType.HasValues(dataType);
        }

        public bool Has(EntityAttributeType type)
        {
            return _attributeDefsByType.HasValues(type);
        }

        /// <summary>
        /// Returns the live set, so later Add or Remove calls show through it; a HashSet does not
        /// promise the insertion order that enumerating the list gives.
        /// </summary>
        public IEnumerable<string> GetNames()
        {
            return _attributeNames;
        }

        public IEnumerable<string> GetNonCoreNames()
        {
            return _nonCoreAttributeNames;
        }

        public IEnumerable<EntityDefAttribute> Get(EntityAttributeDataType dataType)
        {
            return _attributeDefsByDataType[dataType];
        }

        public IEnumerable<EntityDefAttribute> Get(EntityAttributeType type)
        {
            return _attributeDefsByType[type];
        }

        public IEnumerable<EntityDefAttribute> GetUniqueInHierarchy()
        {
            return _uniqueInHierarchyAttributes ?? Enumerable.Empty<EntityDefAttribute>();
        }

        public IEnumerable<EntityDefAttribute> GetNonPersisted()
        {
            return _nonPersistedAttributes ?? Enumerable.Empty<EntityDefAttribute>();
        }

        #region IEnumerable<EntityDefAttribute> Members

        public IEnumerator<EntityDefAttribute> GetEnumerator()
        {
            return _attributeDefs.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _attributeDefs.GetEnumerator();
        }

        #endregion

        #region ICollection<EntityDefAttribute> Members

        /// <summary>
        /// Count can only be reached through the ICollection interface, so code holding the
        /// concrete type must cast to read it.
        /// </summary>
        int ICollection<EntityDefAttribute>.Count
        {
            get
            {
                return _attributeDefs.Count;
            }
        }

        bool ICollection<EntityDefAttribute>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Matches by name rather than by reference, so a different definition object with the same
        /// name counts as contained.
        /// </summary>
        bool ICollection<EntityDefAttribute>.Contains(EntityDefAttribute item)
        {
            return Has(item.Name);
        }

        void ICollection<EntityDefAttribute>.CopyTo(EntityDefAttribute[] array, int arrayIndex)
        {
            _attributeDefs.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns true whether or not the item was in the list.
        /// </summary>
        bool ICollection<EntityDefAttribute>.Remove(EntityDefAttribute item)
        {
            Remove(item);
            return true;
        }

        #endregion

        #region IList<EntityDefAttribute> Members

        EntityDefAttribute IList<EntityDefAttribute>.this[int index]
        {
            get
            {
                return _attributeDefs[index];
            }
            set
            {
                _attributeDefs[index] = value;
            }
        }

        int IList<EntityDefAttribute>.IndexOf(EntityDefAttribute item)
        {
            return _attributeDefs.IndexOf(item);
        }

        void IList<EntityDefAttribute>.Insert(int index, EntityDefAttribute item)
        {
            _attributeDefs.Insert(index, item);
        }

        void IList<EntityDefAttribute>.RemoveAt(int index)
        {
            _attributeDefs.RemoveAt(index);
        }

        #endregion
    }
}
