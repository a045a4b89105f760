using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.dictionary
{
	/// <summary>
	/// This class emulates a dictionary with multiple values per key. Dictionary already works that way, except that
	/// each key is only allowed one value. This class allows each key to have more than one value.
	/// </summary>
	public class MultiValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
	{
		/// <summary>
		/// Stays null until the first write, so every reader must treat a null map as empty.
		/// </summary>
		private Dictionary<TKey, List<TValue>> _data;
		private IEqualityComparer<TKey> _keyEqualityComparer;
		/// <summary>
		/// Shared read-only results for empty lookups; callers must not cast and add to them, or
		/// every instance would see the values.
		/// </summary>
		private static readonly List<TValue> _emptyValues = new List<TValue>();
		private static readonly List<TKey> _emptyKeys = new List<TKey>();
		private static readonly List<List<TValue>> _emptyIterator = new List<List<TValue>>();
		
		public MultiValueDictionary() { }

		public MultiValueDictionary(IEqualityComparer<TKey> keyEqualityComparer)
		{
			_keyEqualityComparer = keyEqualityComparer;
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="other"></param>
		public MultiValueDictionary(MultiValueDictionary<TKey, TValue> other) {
			_keyEqualityComparer = other._keyEqualityComparer;
			if (other._data?.Count > 0) {
				ensureDataCreated();
				foreach (var keyValuePair in other._data) {
					// Each value list is copied, so changes to one dictionary's lists do not show
					// in the other.
					_data[keyValuePair.Key] = keyValuePair.Value.ToList();
				}
			}
		}

		/// <summary>
		/// Builds the map lazily with the comparer given at construction; it must run before any
		/// write.
		/// </summary>
		private void ensureDataCreated() {
			if (_data == null) {
				if (_keyEqualityComparer != null) {
					_data = new Dictionary<TKey, List<TValue>>(_keyEqualityComparer);
				} else {
					_data = new Dictionary<TKey, List<TValue>>();
				}
			}
		}
		
		/// <summary>
		/// Adds the specified value to the collection of values for the specified key.
		/// If the value already exists in the collection, it will not be added.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void Add(TKey key, TValue value)
		{
			ensureDataCreated();
			
			if (_data.TryGetValue(key, out List<TValue> concreteValue))
			{
				// Duplicate check uses Equals on the stored value and treats two nulls as equal,
				// so adding the same value twice keeps one copy.
				if ( concreteValue.Count != 0 &&
				    concreteValue.Any((v)=> (v == null && value == null) || (v != null && v.Equals(value)))) {
					// don't allow duplicate values
					return;
				} 
				concreteValue.Add(value);
			}
			else {
				_data.Add(key, new List<TValue>() { value });
			}
		}
		
		/// <summary>
		/// Add a value without checking to see if it already exists.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void AddAllowDuplicates(TKey key, TValue value)
		{
			ensureDataCreated();
			
			if (_data.TryGetValue(key, out List<TValue> concreteValue))
			{
				concreteValue.Add(value);
			}
			else {
				_data.Add(key, new List<TValue>() { value });
			}
		}

		/// <summary>
		/// Sets ALL of the values for a particular key.  This is like calling ClearValues and doing a bunch of Add calls.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="setValues"></param>
		public void Set(TKey key, IEnumerable<TValue> setValues) {
			ensureDataCreated();
			// The existing list is reused, so enumerables handed out earlier for this key now show
			// the new values.
			if (_data.TryGetValue(key, out List<TValue> concreteValue)) {
				concreteValue.Clear();
				concreteValue.AddRange(setValues);
			}
			else {
				// An empty setValues still creates the key with no values, so ContainsKey becomes
				// true while HasValues(key) stays false.
				concreteValue = new List<TValue>(setValues);
				_data.Add(key, concreteValue);
			}
		}
		
		/// <summary>
		/// Removes a single value for a single key if it exists.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void RemoveValue(TKey key, TValue value) {
			if (_data == null) {
				return;
			}
			
			// if the key has the value remove it.
			if (_data.TryGetValue(key, out List<TValue> concreteValue)) {
				concreteValue.Remove(value);

				// Removing the last value drops the key too, unlike RemoveAll and Clear(key),
				// which leave an empty key behind.
				if (concreteValue.Count == 0) {
					_data.Remove(key);
				}
			}
		}

		/// <summary>
		/// If the key has values Removes any that evaluate to true.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="predicate">A function to test each element for a condition.</param>
		public void RemoveAll(TKey key, Func<TValue, bool> predicate)
		{
			if (_data == null) {
				return;
			}
			
			// if the key has any values run them past the predicate and remove any that evalute to true
			if (_data.TryGetValue(key, out List<TValue> concreteValue)) {
				// Walks backwards so RemoveAt does not shift the items still to be checked.
				for (var i = concreteValue.Count - 1; i >= 0; i--)
				{
					TValue value = concreteValue[i];
					if (predicate(value)) {
						concreteValue.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the MultiValueDictionary has the specified key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool ContainsKey(TKey key) {
			return _data?.ContainsKey(key) ?? false;
		}

		/// <summary>
		/// Determines whether the MultiValueDictionary has at least one value for any key.
		/// </summary>
		/// <returns></returns>
		public bool HasValues() {
			return _data?.Count > 0;
		}

		/// <summary>
		/// Returns true if the key has any values.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool HasValues(TKey key) {
			// A key can exist with an empty list after RemoveAll, Clear(key) or Set, so presence
			// alone does not mean values.
			return _data?.ContainsKey(key) == true && _data[key].Count > 0;
		}

		/// <summary>
		/// Determines whether the specified value exists for the specified key.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Exists(TKey key, TValue value) {
			return ContainsKey(key) && _data[key].Contains(value);
		}
		
		/// <summary>
		/// Returns this collection's keys that have the specified value
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public IEnumerable<TKey> GetKeys(TValue value) {
			if (_data != null) {
				foreach (var kvp in _data) {
					if (kvp.Value != null && kvp.Value.Contains(value)) {
						yield return kvp.Key;
					}
				}
			}
		}

		/// <summary>
		/// Gets all the values for the specified key. If the key does not exist, returns an empty collection (never null)
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public IEnumerable<TValue> this[TKey key] {
			get {
				if (_data?.ContainsKey(key) != true) {
					return _emptyValues;
				}

				// Returns the live list, so later writes to this key show through the result.
				return _data[key];
			}
		}

		/// <summary>
		/// Returns the collection of keys. If the collection is empty, returns an empty collection (never null)
		/// </summary>
		/// <returns></returns>
		public IEnumerable<TKey> GetKeys() {
			if (_data == null) {
				return _emptyKeys;
			}

			return _data.Keys;
		}
		
		/// <summary>
		/// Returns the collection of all the values from all the keys. If the collection is empty, returns an empty
		/// collection (never null). Note that no uniqueness is guaranteed here: if the same value exists for two different
		/// keys, it will show up in this collection twice.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<IEnumerable<TValue>> GetValues() {
			if (_data == null) {
				return _emptyIterator;
			}

			return _data.Values;
		}
		
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public IEnumerator<KeyValuePair<TKey, IEnumerable<TValue>>> GetEnumerator() {
			if (_data != null) {
				// Lookups by key inside the loop; changing the dictionary while enumerating throws
				// from the underlying key collection.
				foreach (TKey key in _data.Keys) {
					yield return new KeyValuePair<TKey, IEnumerable<TValue>>(key, _data[key]);
				}
			}
		}
		
		/// <summary>
		/// Removes all keys and all of their values from the MultiValueDictionary.
		/// </summary>
		public void Clear() {
			_data?.Clear();
		}
		
		/// <summary>
		/// Removes all values for the specified key from the MultiValueDictionary, but leaves that key in it.
		/// </summary>
		public void Clear(TKey key) {
			if (_data == null) {
				return;
			}
			if (_data.TryGetValue(key, out List<TValue> values)) {
				values.Clear();
			}
		}
	}
}
