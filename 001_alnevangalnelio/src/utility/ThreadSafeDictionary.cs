/*
 * Wraps a Dictionary so that every member takes the same lock before touching it, letting threads
 * read and change it one at a time. Keys, Values and GetSnapshot build copied lists inside the
 * lock, so callers can enumerate them afterwards without seeing later changes. Searches and
 * RemoveUsingValue's search-then-remove each run under a single lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    public class ThreadSafeDictionary<T, TV>
    {
        private readonly IDictionary<T, TV> _dictionary = new Dictionary<T, TV>();
        private readonly object _dictionaryLock = new object();

        public int Count
        {
            get
            {
                lock (_dictionaryLock)
                {
                    return _dictionary.Count;
                }
            }
        }

        public ICollection<T> Keys
        {
            get
            {
                lock (_dictionaryLock)
                {
                    // ToList copies the keys while the lock is held; the live key collection would
                    // reflect changes made by other threads after the lock is released.
                    return _dictionary.Keys.ToList();
                }
            }
        }

        public ICollection<TV> Values
        {
            get
            {
                lock (_dictionaryLock)
                {
                    return _dictionary.Values.ToList();
                }
            }
        }

        public void Add(T key, TV value)
        {
            lock (_dictionaryLock)
            {
                // Throws if the key already exists; Update overwrites instead.
                _dictionary.Add(key, value);
            }
        }

        public void Clear()
        {
            lock (_dictionaryLock)
            {
                _dictionary.Clear();
            }
        }

        public bool ContainsKey(T key)
        {
            lock (_dictionaryLock)
            {
                return _dictionary.ContainsKey(key);
            }
        }

        /// <summary>
        /// Scans the entries linearly with Equals instead of doing a hash lookup. On a miss,
        /// foundKeyValuePair keeps the value the caller passed in.
        /// </summary>
        public bool Find(T key, ref KeyValuePair<T, TV> foundKeyValuePair)
        {
            lock (_dictionaryLock)
            {
                foreach (var keyValuePair in _dictionary)
                {
                    if (keyValuePair.Key.Equals(key))
                    {
                        foundKeyValuePair = keyValuePair;
                        return true;
                    }
                }

                return false;
            }
        }


        public bool Find(out TV foundValue, Func<TV, bool> compFunc)
        {
            // Set before the lock so the out value is default whenever nothing matches, including
            // when the dictionary is empty.
            foundValue = default(TV);

            lock (_dictionaryLock)
            {
                foreach (var keyValuePair in _dictionary)
                {
                    // The first value in enumeration order that satisfies compFunc is returned.
                    if (compFunc(keyValuePair.Value))
                    {
                        foundValue = keyValuePair.Value;
                        return true;
                    }
                }

                return false;
            }
        }

        public IEnumerable<KeyValuePair<T, TV>> GetSnapshot()
        {
            lock (_dictionaryLock)
            {
               return _dictionary.Select(s => s).ToList(); 
            }
        }

        public bool RemoveUsingKey(T key)
        {
            lock (_dictionaryLock)
            {
                return _dictionary.Remove(key);
            }
        }

        public bool RemoveUsingValue(TV value)
        {
            var foundKey = default(T);
            
            var found = false;
            
            lock (_dictionaryLock)
            {
                foreach (var keyValuePair in _dictionary)
                {
                    // Only the first entry with an equal value is removed; the same value under
                    // other keys stays.
                    if (keyValuePair.Value.Equals(value))
                    {
                        foundKey = keyValuePair.Key;
                        found = true;
                        break;
                    }
                }

                // The removal comes after the loop ends because changing a Dictionary while
                // enumerating it throws.
                if (found)
                {
                    return _dictionary.Remove(foundKey);
                }

                return false;
            }
        }

        public bool TryGetValue(T key, out TV foundValue)
        {
            lock (_dictionaryLock)
            {
                return _dictionary.TryGetValue(key, out foundValue);
            }
        }

        public void Update(T key, TV value)
        {
            lock (_dictionaryLock)
            {
                // The indexer adds the key when it is absent and overwrites its value otherwise.
                _dictionary[key] = value;
            }
        }
    }
}
