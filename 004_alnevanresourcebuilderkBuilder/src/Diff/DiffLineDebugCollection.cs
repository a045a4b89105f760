/*
 * Wraps a List<T> of diff lines as an IList<T> and forwards every member to that list. The only
 * added behaviour is in Add, which stops in the debugger when a new line's VirtualLine does not
 * follow on from the last one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// Collection that tracks items added and removed during debugging sessions for easier inspection
/// </summary>
/// <typeparam name="T"></typeparam>
internal class DiffLineDebugCollection<T> : IList<T> where T : DiffLineViewModel
{
    List<T> _items = new List<T>();

    /// <summary>
    /// Exposes the backing list itself, so items added through it skip the ordering check in Add.
    /// </summary>
    public List<T> UnderlyingList
    {
        get { return _items; }
    }

    public T this[int index]
    {
        get => ((IList<T>)_items)[index];
        set => ((IList<T>)_items)[index] = value;
    }

    public int Count => ((ICollection<T>)_items).Count;

    public bool IsReadOnly => ((ICollection<T>)_items).IsReadOnly;

    public void Add(T item)
    {
        // The check runs only when the list is not empty, and only in Add; Insert and the indexer
        // setter never check. Example: if the last item has VirtualLine 5, adding one with 6
        // passes, while 7 or 5 breaks.
        if (_items.Count > 0 && item.VirtualLine != this[_items.Count - 1].VirtualLine + 1)
        {
            System.Diagnostics.Debugger.Break();
        }
        ((ICollection<T>)_items).Add(item);
    }

    public void Clear()
    {
        ((ICollection<T>)_items).Clear();
    }

    public bool Contains(T item)
    {
        return ((ICollection<T>)_items).Contains(item);
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
        ((ICollection<T>)_items).CopyTo(array, arrayIndex);
    }

    public IEnumerator<T> GetEnumerator()
    {
        return ((IEnumerable<T>)_items).GetEnumerator();
    }

    public int IndexOf(T item)
    {
        return ((IList<T>)_items).IndexOf(item);
    }

    public void Insert(int index, T item)
    {
        ((IList<T>)_items).Insert(index, item);
    }

    public bool Remove(T item)
    {
        return ((ICollection<T>)_items).Remove(item);
    }

    public void RemoveAt(int index)
    {
        ((IList<T>)_items).RemoveAt(index);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)_items).GetEnumerator();
    }
}
