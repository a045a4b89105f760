/*
 * Stores values under a pair of keys as a concurrent dictionary holding one concurrent inner
 * dictionary per first key. Writes go through the two-key indexer, which creates the inner
 * dictionary on demand. Reads and removals look up the inner dictionary first and treat a missing
 * one as empty. Removing a single pair leaves the inner dictionary in place, even when it ends up
 * empty, so its first key still appears in GetPrimaryKeys until Remove(key1) or Clear(key1) drops
 * it. Enumeration flattens both levels into tuples.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.dictionary
{
  public class ConcurrentMultiKeyDictionary<Key1, Key2, Value> : IEnumerable<System.Tuple<Key1, Key2, Value>>
  {
    /// <summary>
    /// Returned for any absent first key; it is static, so one object is shared by all instances
    /// with the same type arguments.
    /// </summary>
    private static ConcurrentDictionary<Key2, Value> _emptySecondaryDictionary = new ConcurrentDictionary<Key2, Value>();
    private ConcurrentDictionary<Key1, ConcurrentDictionary<Key2, Value>> _data;

    public ConcurrentMultiKeyDictionary()
    {
      _data = new ConcurrentDictionary<Key1, ConcurrentDictionary<Key2, Value>>();
    } // constructor

    /// <summary>
    /// Returns the live inner dictionary when key1 exists, so writes made later show through; an
    /// absent key1 yields an empty sequence rather than null.
    /// </summary>
    public IEnumerable<KeyValuePair<Key2, Value>> this[Key1 key1]
    {
      get
      {
        ConcurrentDictionary<Key2, Value> data = null;
        if (_data.TryGetValue(key1, out data))
        {
          return data;
        } // if
        return Enumerable.Empty<KeyValuePair<Key2, Value>>();
      } // get
    } // property

    /// <summary>
    /// Reading a missing pair gives default(Value), which cannot be told apart from a stored
    /// default; use TryGetValue when the difference matters.
    /// </summary>
    public Value this[Key1 key1, Key2 key2]
    {
      get
      {
        ConcurrentDictionary<Key2, Value> data = null;
        Value value;

        if ((_data.TryGetValue(key1, out data)) && (data.TryGetValue(key2, out value)))
        {
          return value;
        } // if

        return default(Value);
      } // get
      set
      {
        ConcurrentDictionary<Key2, Value> data = null;

        // GetOrAdd ensures all threads writing under the same key1 share one inner dictionary.
        data = _data.GetOrAdd(key1, k => new ConcurrentDictionary<Key2, Value>());

        // Overwrites any value already under key2, so setting (a, b) to 1 and then to 2 leaves 2
        // with no error.
        data[key2] = value;
      } // set
    } // property

    public bool TryGetValue(Key1 key1, Key2 key2, out Value value)
    {
      ConcurrentDictionary<Key2, Value> data = null;

      if ((_data.TryGetValue(key1, out data)) && (data.TryGetValue(key2, out value)))
      {
        return true;
      } // if

      value = default(Value);
      return false;
    } // method

    public bool ContainsKey(Key1 key1, Key2 key2)
    {
      ConcurrentDictionary<Key2, Value> data = null;

      return ((_data.TryGetValue(key1, out data)) && (data.ContainsKey(key2)));
    } // method

    public IEnumerable<Key1> GetPrimaryKeys()
    {
      return _data.Keys;
    } // method

    public IEnumerable<Key2> GetSecondaryKeys(Key1 key1)
    {
      ConcurrentDictionary<Key2, Value> secondaryDictionary = null;

      if (_data.TryGetValue(key1, out secondaryDictionary))
      {
        foreach (var secondaryKey in secondaryDictionary.Keys)
        {
          yield return secondaryKey;
        } // foreach
      } // if
    } // method

    public IReadOnlyDictionary<Key2, Value> GetSecondaryDictionary(Key1 key1)
    {
      ConcurrentDictionary<Key2, Value> secondaryDictionary = null;

      if (_data.TryGetValue(key1, out secondaryDictionary))
      {
        return secondaryDictionary;
      } // if

      return _emptySecondaryDictionary;
    } // method

    /// <summary>
    /// Goes through the indexer, so unlike Dictionary.Add a duplicate pair replaces the old value
    /// instead of throwing.
    /// </summary>
    public void Add(Key1 key1, Key2 key2, Value value)
    {
      this[key1, key2] = value;
    } // method

    public void Remove(Key1 primaryKey)
    {
      ConcurrentDictionary<Key2, Value> dummy;

      _data.TryRemove(primaryKey, out dummy);
    } // method

    /// <summary>
    /// The inner dictionary stays even when this removes its last entry.
    /// </summary>
    public void Remove(Key1 key1, Key2 key2)
    {
      ConcurrentDictionary<Key2, Value> secondaryDictionary = null;

      if (_data.TryGetValue(key1, out secondaryDictionary))
      {
        Value dummy;
        secondaryDictionary.TryRemove(key2, out dummy);
      } // if
    } // method

    public void Clear()
    {
      _data.Clear();
    } // method

    /// <summary>
    /// Same effect as Remove(key1): the first key and all its second keys go together.
    /// </summary>
    public void Clear(Key1 key1)
    {
      ConcurrentDictionary<Key2, Value> dummy;

      _data.TryRemove(key1, out dummy);
    } // method

    /// <summary>
    /// If key1 is removed during enumeration, it is skipped.
    /// </summary>
    public IEnumerator<System.Tuple<Key1, Key2, Value>> GetEnumerator()
    {
      // ConcurrentDictionary.Keys is a snapshot, so first keys added after enumeration starts are
      // not visited.
      foreach (var key1 in _data.Keys)
      {
        ConcurrentDictionary<Key2, Value> data;
        if (!_data.TryGetValue(key1, out data))
        {
          continue;
        } // if

        foreach (var pair in data)
        {
          yield return new System.Tuple<Key1, Key2, Value>(key1, pair.Key, pair.Value);
        } // foreach
      } // foreach
    } // method

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    } // method
  } // class
} // namespace
