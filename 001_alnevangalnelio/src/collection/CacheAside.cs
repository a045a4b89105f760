/*
 * A dictionary-backed cache that fills misses from a loader delegate. Reading an absent key
 * through the indexer or Get calls onLoad once and stores the result. Later reads return the
 * stored value until the key is removed or the cache is cleared.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.collection
{
    public class CacheAside<TKey, TValue>
    {
        private Func<TKey, TValue> _onLoad;
        private Dictionary<TKey, TValue> _values;

        public CacheAside(Func<TKey, TValue> onLoad)
        {
            // A loader is required; without one the constructor throws before any state is
            // created.
            if (onLoad == null)
                throw new NullReferenceException("onLoad cannot be null");

            _values = new Dictionary<TKey, TValue>();
            _onLoad = onLoad;
        }

        public void Add(TKey key, TValue value)
        {
            // Dictionary.Add throws on a duplicate key; the indexer setter overwrites instead.
            _values.Add(key, value);
        }

        public bool Remove(TKey key)
        {
            return _values.Remove(key);
        }

        public TValue Get(TKey key)
        {
            return this[key];
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;

                if (!_values.TryGetValue(key, out value))
                {
                    // If onLoad throws, nothing is stored and the next read tries again. A
                    // returned value is cached even when it is null.
                    value = _onLoad(key);
                    _values[key] = value;
                }

                return value;
            }
            set
            {
                // Upsert: replaces an existing value, or adds through Add when the key is new.
                if (_values.ContainsKey(key))
                    _values[key] = value;
                else
                    Add(key, value);
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _values.Clear();
        }

        public int Count
        {
            get { return _values.Count; }
        }
    }
}
