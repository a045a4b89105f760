/*
 * Holds the items of the last copy as a flat list of objects: each Set replaces the whole content,
 * and readers cast the items back to the type they expect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(ClipboardService))]
    public sealed class ClipboardService
    {
        private List<object> _items = new List<object>();

        public bool HasItems
        {
            get { return _items.Count > 0; }
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Replaces the content with this single item.
        /// </summary>
        public void Set<T>(T item)
        {
            _items.Clear();
            _items.Add(item);
        }

        /// <summary>
        /// The cast to IEnumerable&lt;object&gt; relies on covariance, which only holds for
        /// reference types; for a value type T it throws InvalidCastException before the list is
        /// cleared of anything new.
        /// </summary>
        public void Set<T>(IEnumerable<T> items)
        {
            _items.Clear();
            _items.AddRange((IEnumerable<object>)items);
        }

        /// <summary>
        /// The cast is lazy: an item that is not a T throws only when the result is enumerated.
        /// </summary>
        public IEnumerable<T> Get<T>()
        {
            return _items.Cast<T>();
        }

        /// <summary>
        /// Takes the type from the first item only; returns null when the clipboard is empty.
        /// </summary>
        public Type GetItemsType()
        {
            return _items.FirstOrDefault()?.GetType();
        }
    }
}
