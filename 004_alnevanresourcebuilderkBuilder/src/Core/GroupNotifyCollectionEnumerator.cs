/*
 * Walks the collections one after another and moves to the next collection's enumerator when the
 * current one runs out. Current is null once the end is reached.
 */
using System.Collections;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class GroupNotifyCollectionEnumerator : IEnumerator
  {
    private IEnumerable[] _collections;
    private IEnumerator _currentEnumerator;
    private int _collectionIndex;

    public GroupNotifyCollectionEnumerator(IEnumerable[] collections)
    {
      _collections = collections;

      // Reset starts from element 0, so an empty array throws here.
      Reset();
    }


    public object Current
    {
      get { return _currentEnumerator?.Current; }
    }


    public bool MoveNext()
    {
      if (_currentEnumerator.MoveNext() == true)
        return true;

      if (++_collectionIndex >= _collections.Length)
      {
        _currentEnumerator = null;
        return false;
      }

      _currentEnumerator = _collections[_collectionIndex].GetEnumerator();

      // The recursive call skips empty collections, using one call per empty collection.
      return MoveNext();
    }


    public void Reset()
    {
      _currentEnumerator = _collections[0].GetEnumerator();
      _collectionIndex = 0;
    }
  }
}
