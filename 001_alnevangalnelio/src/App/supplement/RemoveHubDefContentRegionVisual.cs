/*
 * Content region visual change named "Remove" that also acts as an ordered list of visuals.
 * onPropertiesSet turns each direct child of its property collection into a visual through
 * VisualFactory.Create. Every list member then forwards to that collection, some through its
 * IList<Visual> view and the others directly. Adding, inserting or replacing here changes the same
 * property-backed collection that is read on load.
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
    public class RemoveHubDefContentRegionVisual : HubDefContentRegionVisual, IOrdered<alnevan.galnelio.hub.definition.visual.Visual>
    {
        internal class Names
        {
            public const String Remove = "Remove";
        }

        /// <summary>
        /// Null until onPropertiesSet runs, so no list member can be used before the properties are
        /// set.
        /// </summary>
        private PropertiedCollection<alnevan.galnelio.hub.definition.visual.Visual> _visuals = null;
        public RemoveHubDefContentRegionVisual() : base("Remove") { }
        public RemoveHubDefContentRegionVisual(PropertyCollection properties) : base(properties) { }
        protected override void onPropertiesSet()
        {
            // The whole Properties collection is the source, so this object holds no settings of
            // its own besides the visuals.
            _visuals = new PropertiedCollection<alnevan.galnelio.hub.definition.visual.Visual>(Properties, VisualFactory.Create);
        }
        /// <summary>
        /// Count and IsReadOnly come from the IList view of the wrapped collection.
        /// </summary>
        public Int32 Count => ((IList<Visual>)_visuals).Count;

        public Boolean IsReadOnly => ((IList<Visual>)_visuals).IsReadOnly;

        public Visual this[Int32 index] { get => ((IList<Visual>)_visuals)[index]; set => ((IList<Visual>)_visuals)[index] = value; }

        public Boolean CanMoveUp(Visual t)
        {
            return _visuals.CanMoveUp(t);
        }

        /// <summary>
        /// Callers can check CanMoveUp first; the move itself and its Boolean result come from the
        /// wrapped collection.
        /// </summary>
        public Boolean Up(Visual t)
        {
            return _visuals.Up(t);
        }

        public Boolean CanMoveDown(Visual t)
        {
            return _visuals.CanMoveDown(t);
        }

        /// <summary>
        /// Callers can check CanMoveDown first; the move and its Boolean result come from the
        /// wrapped collection.
        /// </summary>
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
        /// Removes by index through the collection's own method; RemoveAt below reaches the same
        /// collection through IList.
        /// </summary>
        public void Remove(Int32 index)
        {
            _visuals.Remove(index);
        }

        /// <summary>
        /// Puts t at index in the wrapped collection, with the index rules left to that collection.
        /// </summary>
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

        /// <summary>
        /// Copying starts at arrayIndex in the target array, so that array needs room for Count
        /// items from that point.
        /// </summary>
        public void CopyTo(Visual[] array, Int32 arrayIndex)
        {
            ((IList<Visual>)_visuals).CopyTo(array, arrayIndex);
        }

        public Boolean Remove(Visual item)
        {
            return _visuals.Remove(item);
        }

        /// <summary>
        /// Both enumerators return the wrapped collection's enumerator, so both orders match.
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
