/*
 * Content region change named "Remove" that is also an ordered list of visuals. Once properties
 * are set, each child of its own property collection becomes a visual through
 * VisualFactory.Create. Every list and move operation is then passed to that wrapped collection.
 * Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through IList<Visual>, while the rest
 * call the collection directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class RemoveHubDefContentRegion : HubDefContentRegion, IOrdered<Visual>
    {
        internal class Names
        {
            public const String Remove = "Remove";
        }

        /// <summary>
        /// onPropertiesSet must run before any list member is used, because every member
        /// dereferences this field.
        /// </summary>
        private PropertiedCollection<Visual> _visuals = null;
        public RemoveHubDefContentRegion() : base("Remove") { }
        public RemoveHubDefContentRegion(PropertyCollection properties) : base(properties) { }
        protected override void onPropertiesSet()
        {
            // Wraps Properties itself rather than a named child, so each direct child is read as
            // one visual; a later call builds a new wrapper over the same properties.
            _visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);
        }
        public Int32 Count => ((IList<Visual>)_visuals).Count;

        public Boolean IsReadOnly => ((IList<Visual>)_visuals).IsReadOnly;

        /// <summary>
        /// Reads and writes by position through the IList view of the wrapped collection.
        /// </summary>
        public Visual this[Int32 index] { get => ((IList<Visual>)_visuals)[index]; set => ((IList<Visual>)_visuals)[index] = value; }

        /// <summary>
        /// Callers can ask CanMoveUp before calling Up; both answers come from the wrapped
        /// collection.
        /// </summary>
        public Boolean CanMoveUp(Visual t)
        {
            return _visuals.CanMoveUp(t);
        }

        public Boolean Up(Visual t)
        {
            return _visuals.Up(t);
        }

        public Boolean CanMoveDown(Visual t)
        {
            return _visuals.CanMoveDown(t);
        }

        public Boolean Down(Visual t)
        {
            return _visuals.Down(t);
        }

        public void MoveTo(Visual t, Int32 index)
        {
            _visuals.MoveTo(t, index);
        }

        public Visual Get(Int32 index)
        {
            return _visuals.Get(index);
        }

        /// <summary>
        /// Uses the collection's own Remove(Int32), while RemoveAt below goes through IList; the
        /// two are separate calls on the same collection.
        /// </summary>
        public void Remove(Int32 index)
        {
            _visuals.Remove(index);
        }

        public void Replace(Int32 index, Visual t)
        {
            _visuals.Replace(index, t);
        }

        public Int32 IndexOf(Visual item)
        {
            return _visuals.IndexOf(item);
        }

        public void Insert(Int32 index, Visual item)
        {
            _visuals.Insert(index, item);
        }

        public void RemoveAt(Int32 index)
        {
            ((IList<Visual>)_visuals).RemoveAt(index);
        }

        public void Add(Visual item)
        {
            _visuals.Add(item);
        }

        public void Clear()
        {
            _visuals.Clear();
        }

        public Boolean Contains(Visual item)
        {
            return _visuals.Contains(item);
        }

        public void CopyTo(Visual[] array, Int32 arrayIndex)
        {
            ((IList<Visual>)_visuals).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns the wrapped collection's answer on whether the item was removed.
        /// </summary>
        public Boolean Remove(Visual item)
        {
            return _visuals.Remove(item);
        }

        /// <summary>
        /// Both enumerators come from the same wrapped collection, so generic and non-generic loops
        /// see the same order.
        /// </summary>
        public IEnumerator<Visual> GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }
    }
}
