/*
 * Holds an ordered list of visuals plus an optional position, kept in this object's property
 * collection. onPropertiesSet builds the list over those same Properties, letting
 * VisualFactory.Create turn each entry into a Visual, and reloads "Position". All IList and
 * IOrdered members then delegate to that list without changing arguments or results. When
 * constructed without properties, the entry is named "Add".
 */
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddHubDefViewDefVisual : HubDefViewDefVisual, IOrdered<Visual> {
        internal class Names { public const string Add = "Add"; }

        /// <summary>
        /// Assigned only in onPropertiesSet; every member in the list region dereferences it
        /// directly, so calling them earlier fails on null.
        /// </summary>
        PropertiedCollection<Visual> _visuals;
        HubDefViewDefVisualPosition _position;

        #region Constructors

        public AddHubDefViewDefVisual() : base(Names.Add) {
        }

        public AddHubDefViewDefVisual(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Public methods

        public HubDefViewDefVisualPosition Position() {
            return _position;
        }

        /// <summary>
        /// Stores position?.Properties under "Position" and then caches the same object, so both
        /// agree; null is forwarded as null. Returns this so calls can chain.
        /// </summary>
        public AddHubDefViewDefVisual Position(HubDefViewDefVisualPosition position) {
            Properties.Properties("Position", position?.Properties);
            _position = position;
            return this;
        }

        protected override void onPropertiesSet() {
            // The factory decides the concrete Visual for each entry; passing Properties itself
            // means the items are this object's direct children.
            _visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);

            // Without a "Position" entry the cached _position keeps whatever it held before.
            var position = Properties.Properties("Position");
            if (position != null)
                _position = new HubDefViewDefVisualPosition(position);
        }

        #endregion

        #region IList<Visual> and others

        public int Count => ((ICollection<Visual>)_visuals).Count;

        public bool IsReadOnly => ((ICollection<Visual>)_visuals).IsReadOnly;

        /// <summary>
        /// Count, IsReadOnly, this indexer, RemoveAt and CopyTo are reached through interface
        /// casts; the other members call the collection directly.
        /// </summary>
        public Visual this[int index] { get => ((IList<Visual>)_visuals)[index]; set => ((IList<Visual>)_visuals)[index] = value; }

        public bool CanMoveUp(Visual t) {
            return _visuals.CanMoveUp(t);
        }

        public bool Up(Visual t) {
            return _visuals.Up(t);
        }

        public bool CanMoveDown(Visual t) {
            return _visuals.CanMoveDown(t);
        }

        public bool Down(Visual t) {
            return _visuals.Down(t);
        }

        public void MoveTo(Visual t, int index) {
            _visuals.MoveTo(t, index);
        }

        public Visual Get(int index) {
            return _visuals.Get(index);
        }

        public void Remove(int index) {
            _visuals.Remove(index);
        }

        public void Replace(int index, Visual t) {
            _visuals.Replace(index, t);
        }

        public int IndexOf(Visual item) {
            return _visuals.IndexOf(item);
        }

        public void Insert(int index, Visual item) {
            _visuals.Insert(index, item);
        }

        public void RemoveAt(int index) {
            ((IList<Visual>)_visuals).RemoveAt(index);
        }

        public void Add(Visual item) {
            _visuals.Add(item);
        }

        public void Clear() {
            _visuals.Clear();
        }

        public bool Contains(Visual item) {
            return _visuals.Contains(item);
        }

        public void CopyTo(Visual[] array, int arrayIndex) {
            ((ICollection<Visual>)_visuals).CopyTo(array, arrayIndex);
        }

        public bool Remove(Visual item) {
            return _visuals.Remove(item);
        }

        public IEnumerator<Visual> GetEnumerator() {
            return _visuals.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _visuals.GetEnumerator();
        }
        #endregion
    }
}
