/*
 * Presents a string-keyed dictionary of Label objects as an IList, so code that expects a list can
 * add, remove, count and enumerate labels while the dictionary stays keyed by each label's Key.
 * Every member except the constructor is an explicit interface implementation, so callers reach
 * them only through ICollection, IList or IEnumerable references. Add settles key collisions by
 * renaming the incoming label and retrying. Positional operations follow the dictionary's value
 * order, and the indexer is not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Label
{

    public sealed class LabelDictionaryCollection : IList<alnevan.galnelio.culture.Label>
    {
        /// <summary>
        /// Holds the caller's dictionary by reference, so changes made through this wrapper are
        /// seen by every other holder of the same dictionary.
        /// </summary>
        Dictionary<string, alnevan.galnelio.culture.Label> _labelDictionary;

        public LabelDictionaryCollection(Dictionary<string, alnevan.galnelio.culture.Label> labelDictionary)
        {
            _labelDictionary = labelDictionary;
        }

        int ICollection<alnevan.galnelio.culture.Label>.Count
        {
            get { return _labelDictionary.Count; }
        }

        bool ICollection<alnevan.galnelio.culture.Label>.IsReadOnly
        {
            get { return false; }
        }

        void ICollection<alnevan.galnelio.culture.Label>.Add(alnevan.galnelio.culture.Label item)
        {
            // On a collision the label is renamed and Add calls itself until a free key is found.
            // Example: "Title" exists, so it becomes "Title_2"; if "Title_2" also exists, the
            // suffix 2 parses, the base "Title" is kept and the key becomes "Title_3". A key like
            // "a_b" whose suffix is not a number becomes "a_b_2".
            if (_labelDictionary.ContainsKey(item.Key))
            {
                int index = 2;
                int underscoreIndex = item.Key.LastIndexOf('_');

                int temp;
                // underscoreIndex > 0 means a key that starts with '_' followed by digits, such as
                // "_5", is not split and becomes "_5_2".
                if (underscoreIndex > 0 && int.TryParse(item.Key.Substring(underscoreIndex + 1), out temp))
                {
                    index = temp + 1;
                    item.Key = item.Key.Substring(0, underscoreIndex);
                }

                // This changes the caller's Label object in place, so after Add the item carries
                // the key it was actually stored under.
                item.Key = $"{item.Key}_{index}";

                ((ICollection<alnevan.galnelio.culture.Label>)this).Add(item);
            }
            else
                _labelDictionary.Add(item.Key, item);
        }

        void ICollection<alnevan.galnelio.culture.Label>.Clear()
        {
            _labelDictionary.Clear();
        }

        bool ICollection<alnevan.galnelio.culture.Label>.Contains(alnevan.galnelio.culture.Label item)
        {
            // Contains and Remove match by Key only, so a different Label object with the same key
            // counts as present and is what gets removed.
            return _labelDictionary.ContainsKey(item.Key);
        }

        void ICollection<alnevan.galnelio.culture.Label>.CopyTo(alnevan.galnelio.culture.Label[] array, int arrayIndex)
        {
            // Values are copied in the dictionary's enumeration order, the same order that IndexOf
            // and RemoveAt use for positions.
            _labelDictionary.Values.CopyTo(array, arrayIndex);
        }
        IEnumerator<alnevan.galnelio.culture.Label> IEnumerable<alnevan.galnelio.culture.Label>.GetEnumerator()
        {
            return (IEnumerator<alnevan.galnelio.culture.Label>)_labelDictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)_labelDictionary.Values.GetEnumerator();
        }

        bool ICollection<alnevan.galnelio.culture.Label>.Remove(alnevan.galnelio.culture.Label item)
        {
            return _labelDictionary.Remove(item.Key);
        }

        alnevan.galnelio.culture.Label IList<alnevan.galnelio.culture.Label>.this[int index]
        {
            get
            {
                // There is no stable position-to-label mapping for get or set, so both accessors
                // throw.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        int IList<alnevan.galnelio.culture.Label>.IndexOf(alnevan.galnelio.culture.Label item)
        {
            // Returns a zero-based position by reference; an item that is not found gives -1.
            int index = -1;
            // Positions are counted in the dictionary's enumeration order, which RemoveAt also
            // walks, so a result from here refers to the same entry there.
            foreach (var label in _labelDictionary.Values)
            {
                index++;
                if (label == item)
                    return index;
            }

            return -1;
        }

        /// <summary>
        /// The index is ignored: the item goes through Add, so it lands in dictionary order and may
        /// be renamed on a key collision.
        /// </summary>
        void IList<alnevan.galnelio.culture.Label>.Insert(int index, alnevan.galnelio.culture.Label item)
        {
            ((ICollection<alnevan.galnelio.culture.Label>)this).Add(item);
        }

        void IList<alnevan.galnelio.culture.Label>.RemoveAt(int index)
        {
            // Walks the values in enumeration order and takes the one at position index, then
            // removes it by its key.
            var label = _labelDictionary.Values.Skip(index).Take(1).FirstOrDefault();
            _labelDictionary.Remove(label.Key);
        }
    }
}
