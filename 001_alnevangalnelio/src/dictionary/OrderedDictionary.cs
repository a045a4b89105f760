/*
 * Dictionary that enumerates in insertion order. Each added key gets an increasing number in
 * _keyToOrderMapping. A SortedList whose comparer looks keys up in that mapping keeps items sorted
 * by those numbers. The mapping entry must therefore exist before an item enters the SortedList
 * and must still exist while the item is removed, which is why every add and remove touches both
 * in a fixed order. Key presence is answered from the mapping, while value reads go through the
 * SortedList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.dictionary
{
#pragma warning disable IDE1006 // Naming Styles
	[Serializable]
	public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IDictionary
	{
		public OrderedDictionary()
		{
			_keyToOrderMapping = new Dictionary<TKey, int>();
			// The comparer keeps the current dictionary instance. Passing it by ref does not link
			// the comparer to the field, so renumbering in Add has to hand the new map to both.
			_comparer = new OrderComparer(ref _keyToOrderMapping);

			_orderedItems = new SortedList<TKey, TValue>(_comparer);
		}

		public void Add(TKey key, TValue value)
		{
			// Recorded before the SortedList insert because the comparer needs this key's number
			// to place it. A duplicate key makes Dictionary.Add throw before anything else
			// changes.
			_keyToOrderMapping.Add(key, _lastIndex);

			// Grow the _lastIndex by 1 to force proper ordering.
			// We can do this because Integer.MaxValue is considerably high for a number of entries in a standard dictionary.
			_lastIndex++;

			// Check to see if lastIndex is breaching on the Integer.MaxValue
			// re-order all keys to be zero-based.
			if (_lastIndex == Int32.MaxValue)
			{
				// Renumbers existing keys from zero when the counter reaches Int32.MaxValue. The
				// comparer and the mapping then both use the new map, which also holds the key
				// being added.
				_lastIndex = 0;
				// For example, with keys a and b stored and c being added, the new map holds a=0,
				// b=1, c=2, and _lastIndex ends at 3.
				var tempOrderMap = new Dictionary<TKey, int>();
				foreach (var item in this._orderedItems)
				{
					tempOrderMap[item.Key] = _lastIndex++;
				}
				tempOrderMap[key] = _lastIndex++;

				_keyToOrderMapping = tempOrderMap;
				// The comparer must receive the new map as well, because reassigning
				// _keyToOrderMapping does not reach it.
				_comparer.OrderDictionary = tempOrderMap;

			}

			// The new key has the largest number, so sorted placement puts it last.
			_orderedItems.Add(key, value);
		}

		public bool Remove(TKey key)
		{
			// The SortedList is updated first, while the comparer can still find the key's number
			// and locate the item.
			bool result = _orderedItems.Remove(key);

			_keyToOrderMapping.Remove(key);

			return result;
		}

		public bool ContainsKey(TKey key)
		{
			return _keyToOrderMapping.ContainsKey(key);
		}

		public bool TryGetValue(TKey key, out TValue value)
		{

			if (!_keyToOrderMapping.ContainsKey(key))
			{
				value = default(TValue);
				return false;
			}
			else
				return _orderedItems.TryGetValue(key, out value);
		}

		public TValue this[TKey key]
		{
			get
			{
				return _orderedItems[key];
			}
			set
			{
				// An existing key keeps its position when its value is replaced; a new key goes
				// through Add and lands at the end.
				if (_keyToOrderMapping.ContainsKey(key))
				{
					_orderedItems[key] = value;
				}
				else
				{
					Add(key, value);
				}
			}
		}

		public ICollection<TKey> Keys
		{
			get
			{
				return _orderedItems.Keys;
			}
		}

		ICollection IDictionary.Values
		{
			get
			{
				return ((IDictionary) _orderedItems).Values;
			}
		}

		ICollection IDictionary.Keys
		{
			get
			{
				return ((IDictionary) _orderedItems).Keys;
			}
		}

		public ICollection<TValue> Values
		{
			get
			{
				return _orderedItems.Values;
			}
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return _orderedItems.GetEnumerator();
		}

		public void Remove(object key)
		{
			if (key is TKey)
				Remove((TKey) key);
		}

		object IDictionary.this[object key]
		{
			get
			{
				return ((IDictionary) _orderedItems)[key];
			}
			set
			{
				// A key or value of the wrong type makes these casts throw.
				this[(TKey) key] = (TValue) value;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Add(KeyValuePair<TKey, TValue> item)
		{
			this.Add(item.Key, item.Value);
		}

		public bool Contains(object key)
		{
			return ((IDictionary) _orderedItems).Contains(key);
		}

		/// <summary>
		/// Records an order for the key like the generic Add, so such keys go to the end.
		/// </summary>
		public void Add(object key, object value)
		{
			this.Add((TKey) key, (TValue) value);
		}

		public void Clear()
		{
			_orderedItems.Clear();
			_keyToOrderMapping.Clear();
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return ((IDictionary) _orderedItems).GetEnumerator();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			return _orderedItems.Contains(item);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<TKey, TValue>>) _orderedItems).CopyTo(array, arrayIndex);
		}

		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			bool result = ((ICollection<KeyValuePair<TKey, TValue>>) _orderedItems).Remove(item);
			// The order entry is dropped only when the exact pair matched and was removed.
			if (result)
				_keyToOrderMapping.Remove(item.Key);
			return result;
		}

		public void CopyTo(Array array, int index)
		{
			((IDictionary) _orderedItems).CopyTo(array, index);
		}

		public int Count
		{
			get
			{
				return _orderedItems.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return ((IDictionary) _orderedItems).SyncRoot;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return ((IDictionary) _orderedItems).IsSynchronized;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return ((ICollection<KeyValuePair<TKey, TValue>>) _orderedItems).IsReadOnly;
			}
		}

		private Dictionary<TKey, int> _keyToOrderMapping;
		private int _lastIndex = 0;
		private readonly SortedList<TKey, TValue> _orderedItems;
		private readonly OrderComparer _comparer;

		public bool IsFixedSize
		{
			get
			{
				return ((IDictionary) _orderedItems).IsFixedSize;
			}
		}

		private class OrderComparer: Comparer<TKey>
		{
			/// <summary>
			/// The public setter lets Add swap in a renumbered map, while reads stay inside the
			/// comparer.
			/// </summary>
			public Dictionary<TKey, int> OrderDictionary { private get; set; }

			public OrderComparer(ref Dictionary<TKey, int> orderDictionary)
			{
				OrderDictionary = orderDictionary;
			}

			public override int Compare(TKey left, TKey right)
			{
				int lhs;
				// A key with no order number compares as -1, which sorts it ahead of every
				// recorded key.
				if (!OrderDictionary.TryGetValue(left, out lhs))
					lhs = -1;

				int rhs;
				if (!OrderDictionary.TryGetValue(right, out rhs))
					rhs = -1;

				return lhs.CompareTo(rhs);
			}
		}
	}
#pragma warning restore IDE1006 // Naming Styles
}
