using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents variable content that contains name/value pair childern.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class DictionaryVariable : Variable<DictionaryVariable>, IList<DictionaryEntry>
    {
        /// <summary>
        /// Rebuilt over Properties in onPropertiesSet; the list members below use it without a null
        /// check.
        /// </summary>
        private DictionaryEntryCollection _items;
        /// <summary>
        /// Stays null when no Entity child bag is stored; callers of Entity() must allow for null.
        /// </summary>
        private DataVariableEntity _entity;

        private static class Names
        {
            public const string Dictionary = "Dictionary";
            public const string Entity = "Entity";
        }

        /// <summary>
        /// Gets the number of entries in this dictionary.
        /// </summary>
        public int Count
        {
            get
            {
                return _items.Count();
            }
        }

        /// <summary>
        /// Gets the entity that is used to load map (not the dictionary itself) from or to storage.
        /// </summary>
        /// <returns>The entity</returns>
        [Bindable(true)]
        public DataVariableEntity Entity() => _entity;

     
        /// <summary>
        /// Sets the entity that is used to load dictionary (not the dictionary itself) from or to storage.
        /// </summary>
        /// <param name="entity">The entity</param>
        public DictionaryVariable Entity(DataVariableEntity entity) {
            // The field and the stored child bag are set together so that Entity() and a later
            // reload agree.
            _entity = entity;
            // Null stores a null child, which clears the entity from the stored definition.
            Properties.Properties(Names.Entity, (entity == null) ? null : entity.Properties);
            return this;
        }
        //IList implementation

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public DictionaryEntry this[int index]
        {
            get { return (_items as IList<DictionaryEntry>)[index]; }
            set { (_items as IList<DictionaryEntry>)[index] = value; }
        }

        /// <summary>
        /// Creates an instance of the Dictionary Variable.
        /// </summary>
        public DictionaryVariable()
            : base("Dictionary")
        {
        }

        /// <summary>
        /// Creates an instance of the Dictionary Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public DictionaryVariable(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Restores the cached objects from a bag that was loaded or replaced, the entries first
        /// and then the optional entity.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _items = new DictionaryEntryCollection(Properties);
            // When the bag has no Entity child, _entity keeps whatever value it already had.
            var entityProps= Properties.Properties(Names.Entity);
            if (entityProps != null)
                _entity =new DataVariableEntity(entityProps);
        }

        public int IndexOf(DictionaryEntry item)
        {
            return _items.IndexOf(item);
        }

        public void Insert(int index, DictionaryEntry item)
        {
            _items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            (_items as IList<DictionaryEntry>).RemoveAt(index);
        }

        public void Add(DictionaryEntry item)
        {
            _items.Add(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public bool Contains(DictionaryEntry item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(DictionaryEntry[] array, int arrayIndex)
        {
            (_items as IList<DictionaryEntry>).CopyTo(array, arrayIndex);
        }

        public bool Remove(DictionaryEntry item)
        {
            return _items.Remove(item);
        }

        public IEnumerator<DictionaryEntry> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
