/*
 * An app resource that is also a mutable list of items of type T. Every list and collection member
 * passes straight to a private List<T>, so indexing, ordering, equality lookups and exceptions
 * follow List<T>. The shared resource fields come from AppResourceBase.
 */
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.capability;

namespace alnevan.galnelio.appresource
{
  public class AppResourceCollection<T> : AppResourceBase, IEnumerable<T>, IList<T>, ICollection<T>
  {
    protected List<T> _appResources;

    public int Count
    {
      get { return _appResources.Count; }
    }

    /// <summary>
    /// Always false: items can be added, replaced and removed.
    /// </summary>
    public bool IsReadOnly
    {
      get { return false; }
    }

    public AppResourceCollection() : base()
    {
      _appResources = new List<T>();
    }

    /// <summary>
    /// Copies only the resource fields through the base class. The new collection starts with no
    /// items, and the source's items are not carried over.
    /// </summary>
    public AppResourceCollection(AppResourceCollection<T> appResourceCollection) : base(appResourceCollection)
    {
      _appResources = new List<T>();
    }

    public void Add(T appResource)
    {
      _appResources.Add(appResource);
    }

    public bool Remove(T appResource)
    {
      return _appResources.Remove(appResource);
    }

    /// <summary>
    /// Same as Clear.
    /// </summary>
    public void RemoveAll()
    {
      Clear();
    }

    public IEnumerator<T> GetEnumerator()
    {
      return _appResources.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return _appResources.GetEnumerator();
    }

    #region IList<T> Members

    public T this[int index]
    {
      get
      {
        return _appResources[index];
      }
      set
      {
        _appResources[index] = value;
      }
    }

    public int IndexOf(T item)
    {
      return _appResources.IndexOf(item);
    }

    public void Insert(int index, T item)
    {
      _appResources.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
      _appResources.RemoveAt(index);
    }

    #endregion

    #region ICollection<T> Members

    public void Clear()
    {
      _appResources.Clear();
    }

    public bool Contains(T item)
    {
      return _appResources.Contains(item);
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
      _appResources.CopyTo(array, arrayIndex);
    }

    #endregion
  }
}
