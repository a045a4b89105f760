/*
 * Non-concurrent counterpart of the two-key store: a Dictionary keyed by the first key, holding an
 * inner Dictionary per first key. The two-key indexer setter creates an inner dictionary on first
 * write, and every reader treats an absent first key as empty rather than throwing. Removing a
 * single pair can leave an empty inner dictionary behind, which keeps its first key in
 * GetPrimaryKeys and in the enumerator's outer loop. Nothing is locked, so access from several
 * threads has to be serialised by the caller.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.dictionary
{
  public class MultiKeyDictionary<Key1, Key2, Value> : IEnumerable<System.Tuple<Key1, Key2, Value>>
  {
    /// <summary>
    /// Static, so one object is shared by all instances with the same type arguments; returned for
    /// absent first keys.
    /// </summary>
    private static Dictionary<Key2, Value> _emptySecondaryDictionary = new Dictionary<Key2, Value>();
    private Dictionary<Key1, Dictionary<Key2, Value>> _data;

    public MultiKeyDictionary()
    {
      _data = new Dictionary<Key1, Dictionary<Key2, Value>>();
    } // constructor

    /// <summary>
    /// Returns the live inner dictionary when key1 exists, and an empty sequence rather than null
    /// when it does not.
    /// </summary>
    public IEnumerable<KeyValuePair<Key2, Value>> this[Key1 key1]
    {
      get
      {
        Dictionary<Key2, Value> data = null;
        if (_data.TryGetValue(key1, out data))
        {
          return data;
        } // if
        return Enumerable.Empty<KeyValuePair<Key2, Value>>();
      } // get
    } // property

    /// <summary>
    /// A missing pair reads as default(Value), the same as a stored default; TryGetValue tells the
    /// two apart.
    /// </summary>
    public Value this[Key1 key1, Key2 key2]
    {
      get
      {
        Dictionary<Key2, Value> data = null;
        Value value;

        if ((_data.TryGetValue(key1, out data)) && (data.TryGetValue(key2, out value)))
        {
          return value;
        } // if

        return default(Value);
      } // get
      set
      {
        Dictionary<Key2, Value> data = null;

        // A missing first key gets a fresh inner dictionary stored before the write, so setting
        // (a, b) to 1 on an empty store leaves one outer entry holding one inner entry.
        if (!_data.TryGetValue(key1, out data))
        {
          data = new Dictionary<Key2, Value>();
          _data[key1] = data;
        } // if

        data[key2] = value;
      } // set
    } // property

    public bool TryGetValue(Key1 key1, Key2 key2, out Value value)
    {
      Dictionary<Key2, Value> data = null;

      if ((_data.TryGetValue(key1, out data)) && (data.TryGetValue(key2, out value)))
      {
        return true;
      } // if

      value = default(Value);
      return false;
    } // method

    public bool ContainsKey(Key1 key1, Key2 key2)
    {
      Dictionary<Key2, Value> data = null;

      return ((_data.TryGetValue(key1, out data)) && (data.ContainsKey(key2)));
    } // method

    public IEnumerable<Key1> GetPrimaryKeys()
    {
      return _data.Keys;
    } // method

    public IEnumerable<Key2> GetSecondaryKeys(Key1 key1)
    {
      Dictionary<Key2, Value> secondaryDictionary = null;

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
      Dictionary<Key2, Value> secondaryDictionary = null;

      if (_data.TryGetValue(key1, out secondaryDictionary))
      {
        return secondaryDictionary;
      } // if

      return _emptySecondaryDictionary;
    } // method

    /// <summary>
    /// Uses the indexer, so a duplicate pair overwrites the old value instead of throwing as
    /// Dictionary.Add would.
    /// </summary>
    public void Add(Key1 key1, Key2 key2, Value value)
    {
      this[key1, key2] = value;
    } // method

    /// <summary>
    /// Drops the first key together with all its second keys; an absent key is a no-op.
    /// </summary>
    public void Remove(Key1 primaryKey)
    {
      _data.Remove(primaryKey);
    } // method

    /// <summary>
    /// An inner dictionary emptied here stays stored under key1.
    /// </summary>
    public void Remove(Key1 key1, Key2 key2)
    {
      Dictionary<Key2, Value> secondaryDictionary = null;

      if (_data.TryGetValue(key1, out secondaryDictionary))
      {
        secondaryDictionary.Remove(key2);
      } // if
    } // method

    public void Clear()
    {
      _data.Clear();
    } // method

    public void Clear(Key1 key1)
    {
      _data.Remove(key1);
    } // method

    /// <summary>
    /// Changing the store while this enumerates makes Dictionary throw on the next step.
    /// </summary>
    public IEnumerator<System.Tuple<Key1, Key2, Value>> GetEnumerator()
    {
      foreach (var key1 in _data.Keys)
      {
        // Cannot miss, because key1 comes from the same dictionary's keys.
        var data = _data[key1];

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
