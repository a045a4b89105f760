/*
 * Keeps a typed list of IPropertied items in step with the child PropertyCollection entries held
 * in the inherited Properties, so the item at each index of the list owns the property collection
 * at the same index. When properties are set after construction, the list is rebuilt by passing
 * each child collection to a create function, by default TypedActivationHelper's. Every add,
 * insert, remove and move changes both lists at the same positions, and the reordering methods
 * serve the IOrdered<T> contract. The typed list is allocated only on first write, and reads on a
 * collection that was never filled answer as if it were empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

using alnevan.galnelio.collection;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.property
{
    [JsonObject]
    public class PropertiedCollection<T> : Propertied, IOrdered<T>, IEnumerable<T>, IEnumerable, IList<T>, ICollection<T>
        where T : IPropertied
    {
        /// <summary>
        /// Shared empty list whose enumerator is handed out while no typed list exists, so
        /// enumerating does not allocate one.
        /// </summary>
        private readonly static List<T> _empty = new List<T>();

        private List<T> _backing;
        /// <summary>
        /// Turns one child PropertyCollection into an item; when it returns null during a rebuild,
        /// that child gets no typed item.
        /// </summary>
        private System.Func<PropertyCollection, T> _create;

        /// <summary>
        /// Set only after _create is assigned, so onPropertiesSet does nothing until a constructor
        /// has finished setting up the factory; any earlier call of onPropertiesSet is skipped.
        /// </summary>
        protected bool _constructed;

        /// <summary>
        /// Explicit because the public Count() method takes the name; both read the typed list and
        /// give 0 when it was never created.
        /// </summary>
        int ICollection<T>.Count
        {
            get { return _backing?.Count ?? 0; }
        }
        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Creates the list on first access, so mutating methods go through it while read-only
        /// members test _backing directly and avoid allocating.
        /// </summary>
        protected List<T> Backing
        {
            get
            {
                if (_backing == null)
                {
                    _backing = new List<T>();
                }
                return _backing;
            }
            set
            {
                _backing = value;
            }
        }

        public PropertiedCollection(string collectionName) :
            this(collectionName, null)
        { }
        public PropertiedCollection(string collectionName, System.Func<PropertyCollection, T> create) : 
            base(collectionName)
        {
            // A null factory falls back to TypedActivationHelper's Create for T.
            _create = create ?? TypedActivationHelper<T, PropertyCollection>.Create;
            _constructed = true;
        }

        public PropertiedCollection(PropertyCollection properties) :
            this(properties, null)
        { }
        public PropertiedCollection(PropertyCollection properties, System.Func<PropertyCollection, T> create) : 
            base(properties)
        { 
            _create = create ?? TypedActivationHelper<T, PropertyCollection>.Create;
            _constructed = true;

            // Runs the rebuild explicitly once _create and _constructed are in place, filling the
            // typed list from the supplied properties.
            onPropertiesSet();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            //build the synced backing collection..
            if (_constructed == true)
            {
                // Clears rather than replaces the list, then adds one item per child collection in
                // the same order; for example three children yield items at indexes 0 to 2, unless
                // the factory returns null for one of them.
                _backing?.Clear();
                foreach (var propertyCollection in Properties)
                {
                    var instance = _create(propertyCollection);
                    if (instance != null)
                    {
                        Backing.Add(instance);
                    }
                }
            }
        }

        public int Count()
        {
            return _backing?.Count ?? 0;
        }

        public void Add(T item)
        {
            // The item's properties and the item itself both go to the end of their lists, so
            // their indexes match.
            Properties.Add(item.Properties);
            Backing.Add(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        public void Clear()
        {
            Properties.Clear();
            _backing?.Clear();
        }

        public bool Contains(T item)
        {
            return _backing?.Contains(item) ?? false;
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (_backing == null)
            {
                return _empty.GetEnumerator();
            }
            else
            {
                return _backing.GetEnumerator();
            }
        }

        public int IndexOf(T item)
        {
            return _backing?.IndexOf(item) ?? -1;
        }

        public void InsertRange(int index, IEnumerable<T> collection)
        {
            // Both lists receive the items at the same index; the sequence is enumerated once for
            // each list.
            Properties.InsertRange(index, collection.Select(i => i.Properties));
            Backing.InsertRange(index, collection);
        }

        public void Insert(int index, T value)
        {
            Properties.Insert(index, value.Properties);
            Backing.Insert(index, value);
        }
        public bool Remove(T item)
        {
            if (_backing == null)
            {
                return false;
            }
            else
            {
                // The typed list is searched first, and the item's properties are removed from
                // Properties only when that succeeded, so a missing item leaves both lists
                // unchanged.
                var result = Backing.Remove(item);
                if (result == true)
                {
                    Properties.Remove(item.Properties);
                }
                return result;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (_backing == null)
            {
                return _empty.GetEnumerator();
            }
            else
            {
                return _backing.GetEnumerator();
            }
        }

        public bool CanMoveUp(T t)
        {
            // True for any index above 0; an absent item gives -1 and so false.
            return (IndexOf(t) > 0);
        }
        /// <summary>
        /// Moves the item one place toward the front in both lists; at index 2 it ends at 1, at
        /// index 0 nothing changes and false is returned. An absent item throws ArgumentException.
        /// </summary>
        public bool Up(T t)
        {
            var index = IndexOf(t);
            if (index < 0)
            {
                throw new System.ArgumentException("Item is not present in the collection");
            }
            var next = index - 1;
            if (next >= 0)
            {
                Backing.RemoveAt(index);
                Backing.Insert(next, t);

                Properties.RemoveAt(index);
                Properties.Insert(next, t.Properties);

                return true;
            }
            return false;
        }
        public bool CanMoveDown(T t)
        {
            // Compares with the last index: with Count() of 3, an item at 1 can move down and one
            // at 2 cannot.
            var index = IndexOf(t);
            return (index < (Count() - 1));
        }
        /// <summary>
        /// Mirror of Up: moves the item one place toward the end of both lists, returns false for
        /// the last item and throws for an absent one.
        /// </summary>
        public bool Down(T t)
        {
            var index = IndexOf(t);
            if (index < 0)
            {
                throw new System.ArgumentException("Item is not present in the collection");
            }
            var next = index + 1;
            if (next < Backing.Count)
            {
                Backing.RemoveAt(index);
                Backing.Insert(next, t);

                Properties.RemoveAt(index);
                Properties.Insert(next, t.Properties);

                return true;
            }
            return false;
        }
        /// <summary>
        /// index must be below Count(), as after the removal the list is one shorter, so index Count()
        /// would make Insert throw; the last valid target is Count() - 1.
        /// </summary>
        public void MoveTo(T t, int index)
        {
            // The range check runs before the item lookup. With [a, b, c], MoveTo(a, 2) removes a
            // to give [b, c] and inserts it at 2, giving [b, c, a].
            if (index < 0 || index >= Count())
            {
                throw new System.IndexOutOfRangeException(nameof(index));
            }

            var current = IndexOf(t);
            if (current < 0)
            {
                throw new System.ArgumentException("Item is not present in the collection");
            }

            Backing.RemoveAt(current);
            Backing.Insert(index, t);

            Properties.RemoveAt(current);
            Properties.Insert(index, t.Properties);
        }
        /// <summary>
        /// Goes through Backing, so on a never-filled collection it creates an empty list and any
        /// index throws from the List indexer.
        /// </summary>
        public T Get(int index)
        {
            return Backing[index];
        }
        /// <summary>
        /// Does nothing when no typed list exists; otherwise looks up the item and removes it
        /// through Remove(T), which also drops its properties.
        /// </summary>
        public void Remove(int index)
        {
            if (_backing != null)
            {
                var item = Backing[index];
                Remove(item);
            }
        }
        /// <summary>
        /// Removing first makes the list one shorter, so inserting at the same index puts the new
        /// item back in that place; for the last index the insert lands at the end, which List
        /// allows.
        /// </summary>
        public void Replace(int index, T t)
        {
            var item = Backing[index];
            Remove(item);

            Insert(index, t);
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            Backing.CopyTo(array, arrayIndex);
        }
        T IList<T>.this[int index]
        {
            get
            {
                return Get(index);
            }
            // Setting at index Count() appends, and any index from 0 to Count() - 1 is removed and
            // replaced; with Count() of 3, [3] adds, [1] replaces, and [4] or -1 throws
            // InvalidOperationException.
            set
            {
                if (index < 0 || index > Count())
                {
                    throw new System.InvalidOperationException("The index is out of range.");
                }
                if (index == Count())
                {
                    Add(value);
                }
                else
                {
                    Remove(index);
                    Insert(index, value);
                }
            }
        }
        int IList<T>.IndexOf(T item)
        {
            return IndexOf(item);
        }

        void IList<T>.Insert(int index, T item)
        {
            Insert(index, item);
        }

        /// <summary>
        /// Routes to Remove(int), so removing from a never-filled collection is silently ignored.
        /// </summary>
        void IList<T>.RemoveAt(int index)
        {
            Remove(index);
        }
    }
}
