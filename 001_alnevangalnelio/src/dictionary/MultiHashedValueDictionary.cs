/*
 * Maps each key to a set of distinct values, held in a plain Dictionary of HashSets with no
 * locking. Add and Set create a key's set on first use. RemoveValue, RemoveAll and Clear(key)
 * empty a set but never drop the key, so ContainsKey can stay true while HasValues(key) is false.
 * Reads of an absent key return a shared empty set instead of null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.dictionary
{
  public class MultiHashedValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
  {
    /// <summary>
    /// Static, so one set is shared by all instances with the same type arguments; the indexer
    /// returns it for absent keys.
    /// </summary>
    private static readonly HashSet<TValue> _empty = new HashSet<TValue>();

    private readonly Dictionary<TKey, HashSet<TValue>> _data;

    public MultiHashedValueDictionary()
    {
      _data = new Dictionary<TKey, HashSet<TValue>>();
    } // constructor

    public void Add(TKey key, TValue value)
    {
      // A value already in the set is ignored, so adding "x" twice under one key leaves a single
      // "x".
      if (_data.TryGetValue(key, out var values))
      {
        if (!values.Contains(value))
        {
          values.Add(value);
        } // if
      } // if
      else
      {
        _data.Add(key, new HashSet<TValue> { value });
      } // else
    } // method

    /// <summary>
    /// Replaces the key's contents rather than merging. An existing set is cleared and refilled in
    /// place, so a set returned earlier by the indexer shows the new values; duplicates in
    /// setValues collapse to one.
    /// </summary>
    public void Set(TKey key, IEnumerable<TValue> setValues)
    {
      if (_data.TryGetValue(key, out var storedValues))
      {
        storedValues.Clear();

        foreach (var value in setValues)
        {
          storedValues.Add(value);
        } // foreach
      } // if
      else
      {
        storedValues = new HashSet<TValue>(setValues);
        _data.Add(key, storedValues);
      } // else
    } // method

    public void RemoveValue(TKey key, TValue value)
    {
      if (_data.TryGetValue(key, out var values))
      {
        values.Remove(value);
      } // if
    } // method

    public void RemoveAll(TKey key, System.Func<TValue, bool> predicate)
    {
      if (_data.TryGetValue(key, out var values))
      {
        // ToList copies the matches first, because removing from a HashSet while enumerating it
        // would throw.
        foreach (var value in values.Where(predicate).ToList())
        {
          values.Remove(value);
        } // foreach
      } // if
    } // method

    public bool ContainsKey(TKey key)
    {
      return _data.ContainsKey(key);
    } // method

    public bool HasValues()
    {
      return (_data.Count > 0);
    } // method

    public bool HasValues(TKey key)
    {
      // False both for an absent key and for a key whose set has been emptied.
      return ((_data.ContainsKey(key)) && (_data[key].Count > 0));
    } // method

    public bool Exists(TKey key, TValue value)
    {
      return ((ContainsKey(key)) && (_data[key].Contains(value)));
    } // method

    /// <summary>
    /// Returns the stored set itself, so later changes to the key show through.
    /// </summary>
    public IEnumerable<TValue> this[TKey key]
    {
      get
      {
        if (!_data.ContainsKey(key))
        {
          return _empty;
        } // if

        return _data[key];
      } // get
    } // property

    public IEnumerable<TKey> GetKeys()
    {
      return _data.Keys;
    } // method

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    } // method

    public IEnumerator<KeyValuePair<TKey, IEnumerable<TValue>>> GetEnumerator()
    {
      foreach (var key in _data.Keys)
      {
        yield return new KeyValuePair<TKey, IEnumerable<TValue>>(key, _data[key]);
      } // foreach
    } // method

    public void Clear()
    {
      _data.Clear();
    } // method

    /// <summary>
    /// Empties the set but keeps the key, unlike Clear(), which drops every key.
    /// </summary>
    public void Clear(TKey key)
    {
      if (_data.TryGetValue(key, out var values))
      {
        values.Clear();
      } // if
    } // method
  } // class
} // namespace
