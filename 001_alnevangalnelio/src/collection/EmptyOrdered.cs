/*
 * Implements IOrdered<T> with no items and no state. Counts and lookups report nothing, and moves
 * return false. Index-based members throw ArgumentOutOfRangeException, while Add and Insert throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.collection
{
    /// <summary>
    /// An ordered collection that is always empty and read-only, so one instance can be shared.
    /// </summary>
    public class EmptyOrdered<T> : IOrdered<T>
    {
        public int Count => 0;

        public bool IsReadOnly => true;

        public T this[int index]
        {
            get => Get(index);
            // The setter goes through Replace, so writing any index throws just as reading one
            // does.
            set => Replace(index, value);
        }

        public bool CanMoveUp(T t) => false;

        public bool Up(T t) => false;

        public bool CanMoveDown(T t) => false;

        public bool Down(T t) => false;

        public void MoveTo(T t, int index)
        {
            // Every index is out of range for a collection with no items, so each index-based
            // member throws this exception.
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public T Get(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public void Remove(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public void Replace(int index, T t)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public void RemoveAt(int index)
        {
            // The IList RemoveAt routes to Remove(int), so it throws the same
            // ArgumentOutOfRangeException.
            Remove(index);
        }

        public void Add(T item)
        {
            throw new NotSupportedException("The collection is read-only.");
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException("The collection is read-only.");
        }

        /// <summary>
        /// Removing by item has nothing to find, so it returns false instead of throwing. Clear
        /// likewise does nothing.
        /// </summary>
        public bool Remove(T item) => false;

        public void Clear()
        {
        }

        public bool Contains(T item) => false;

        public int IndexOf(T item) => -1;

        /// <summary>
        /// Copies nothing and checks no arguments, so even a null array or a negative arrayIndex
        /// does not throw.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        public IEnumerator<T> GetEnumerator() => Enumerable.Empty<T>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
