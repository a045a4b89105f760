using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents a variable that contains child elements accessible as index values
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class ListVariable : Variable<ListVariable>, IList<ListEntry>
    {
        /// <summary>
        /// Built over this object's own Properties in onPropertiesSet, so the entries share a bag
        /// with the Entity child.
        /// </summary>
        private ListEntryCollection _entries;
        /// <summary>
        /// Null when no Entity child has been stored.
        /// </summary>
        private DataVariableEntity _entity;

        private static class Names
        {
            public const string List = "List";
            public const string Entity = "Entity";
        }

        /// <summary>
        /// Gets the number of children entries in this list.
        /// </summary>
        public int Count
        {
            get
            {
                return _entries.Count();
            }
        }

        /// <summary>
        /// Gets the entity that is used to load list (not the list itself) from or to storage.
        /// </summary>
        /// <returns>The entity</returns>
        [Bindable(true)]
        public DataVariableEntity Entity() => _entity;

        /// <summary>
        /// Sets the entity that is used to load list (not the list itself) from or to storage.
        /// </summary>
        /// <param name="entity">The entity</param>
        public ListVariable Entity(DataVariableEntity entity) {
            // The field and the stored child bag are set together; null removes the entity.
            _entity = entity;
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

        /// <summary>
        /// Goes through the IList view; an index outside 0..Count-1 throws.
        /// </summary>
        public ListEntry this[int index]
        {
            get { return (_entries as IList<ListEntry>)[index]; }
            set { (_entries as IList<ListEntry>)[index] = value; }
        }

        /// <summary>
        /// Creates an instance of the List Variable.
        /// </summary>
        public ListVariable()
            : base("List")
        {
        }

        /// <summary>
        /// Creates an instance of the List Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public ListVariable(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The entry collection is rebuilt each time a bag is attached; the entity is restored only
        /// when its child bag is present.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _entries = new ListEntryCollection(Properties);
            var entityProps= Properties.Properties(Names.Entity);
            if (entityProps != null)
                _entity =new DataVariableEntity(entityProps);
      }

        public int IndexOf(ListEntry variable)
        {
            return _entries.IndexOf(variable);
        }

        public void Insert(int index, ListEntry variable)
        {
            _entries.Insert(index, variable);
        }

        public void RemoveAt(int index)
        {
            (_entries as IList<ListEntry>).RemoveAt(index);
        }

        /// <summary>
        /// Writes straight into the backing properties, so the entry is kept when the definition is
        /// saved.
        /// </summary>
        public void Add(ListEntry variable)
        {
            _entries.Add(variable);
        }

        public void Clear()
        {
            _entries.Clear();
        }

        public bool Contains(ListEntry variable)
        {
            return _entries.Contains(variable);
        }

        public void CopyTo(ListEntry[] array, int arrayIndex)
        {
            (_entries as IList<ListEntry>).CopyTo(array, arrayIndex);
        }

        public bool Remove(ListEntry variable)
        {
            return _entries.Remove(variable);
        }

        public IEnumerator<ListEntry> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _entries.GetEnumerator();
        }
    }

    /// <summary>
    /// A single list element whose value is stored as a string under "Value".
    /// </summary>
    public class ListEntry : Propertied
    {
        private static class Names
        {
            public const string Entry = "Entry";
            public const string Value = "Value";
        }

        /// <summary>
        /// Creates an instance of the List Entry
        /// </summary>
        /// <param name="name">The name of the List Entry</param>
        public ListEntry(string name)
            : base(name)
        { }

        /// <summary>
        /// Creates an instance of the List Entry.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public ListEntry(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Gets the value of this entry.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string Value() => Properties.String(Names.Value);

        /// <summary>
        /// Overrides the value of this list.
        /// </summary>
        /// <param name="value">The value that should be returned by this list.</param>
        public ListEntry Value(string value)
        {
            // Null is passed on to the property bag unchanged.
            Properties.String(Names.Value, value);
            return this;
        }
    }

    /// <summary>
    /// A thin typed view over a property bag; the elements are ListEntry objects wrapped around
    /// child bags.
    /// </summary>
    public class ListEntryCollection : PropertiedCollection<ListEntry>
    {
        /// <summary>
        /// Contructs a collection of ListEntries.
        /// </summary>
        public ListEntryCollection(PropertyCollection properties)
           : base(properties)
        {
        }

    }


}
