/*
 * Represents an "Add" event-handler entry whose content is an ordered list of OnEvent items kept
 * over its Properties. onPropertiesSet creates that list, and every ordering and list member
 * forwards to it unchanged. This makes the class usable directly as an IOrdered<OnEvent>.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefOnEvent : HubDefOnEvent, IOrdered<OnEvent>
    {
        /// <summary>
        /// Null until onPropertiesSet runs; all members below rely on it being set.
        /// </summary>
        private PropertiedCollection<OnEvent> _onEvents;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefOnEvent() : base(Names.Add) { }

        public AddHubDefOnEvent(PropertyCollection properties) : base(properties) { }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // Each reload replaces the list with a fresh one over the current Properties.
            _onEvents = new PropertiedCollection<OnEvent>(Properties);
        }

        #endregion

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the ICollection or IList
        /// view of _onEvents.
        /// </summary>
        public int Count => ((ICollection<OnEvent>)_onEvents).Count;

        public bool IsReadOnly => ((ICollection<OnEvent>)_onEvents).IsReadOnly;

        public OnEvent this[int index] { get => ((IList<OnEvent>)_onEvents)[index]; set => ((IList<OnEvent>)_onEvents)[index] = value; }

        public bool CanMoveUp(OnEvent t)
        {
            return _onEvents.CanMoveUp(t);
        }

        public bool Up(OnEvent t)
        {
            return _onEvents.Up(t);
        }

        public bool CanMoveDown(OnEvent t)
        {
            return _onEvents.CanMoveDown(t);
        }

        public bool Down(OnEvent t)
        {
            return _onEvents.Down(t);
        }

        /// <summary>
        /// Any range or membership checks happen inside the collection; nothing is validated here.
        /// </summary>
        public void MoveTo(OnEvent t, int index)
        {
            _onEvents.MoveTo(t, index);
        }

        public OnEvent Get(int index)
        {
            return _onEvents.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself, separate from the IList RemoveAt below.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _onEvents.Remove(index);
        }

        public void Replace(int index, OnEvent t) // replace
        {
            _onEvents.Replace(index, t);
        }

        public int IndexOf(OnEvent item)
        {
            return _onEvents.IndexOf(item);
        }

        public void Insert(int index, OnEvent item)
        {
            _onEvents.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<OnEvent>)_onEvents).RemoveAt(index);
        }

        public void Add(OnEvent item)
        {
            _onEvents.Add(item);
        }

        public void Clear()
        {
            _onEvents.Clear();
        }

        public bool Contains(OnEvent item)
        {
            return _onEvents.Contains(item);
        }

        public void CopyTo(OnEvent[] array, int arrayIndex)
        {
            ((ICollection<OnEvent>)_onEvents).CopyTo(array, arrayIndex);
        }

        public bool Remove(OnEvent item)
        {
            return _onEvents.Remove(item);
        }

        public IEnumerator<OnEvent> GetEnumerator()
        {
            return _onEvents.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _onEvents.GetEnumerator();
        }

        #endregion

    }
}
