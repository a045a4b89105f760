/*
 * Keeps an ordered list of data links and an optional position, both stored in this object's own
 * property collection. The onPropertiesSet override rebuilds the list over those Properties and
 * reloads the "Position" entry. Every list and ordering member then forwards unchanged to that
 * list, so edits made here are edits to the properties. The parameterless constructor passes the
 * name "Add" to the base.
 */
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.datalink;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class AddHubDefViewDefDataLink : HubDefViewDefDataLink, IOrdered<DataLink> {
        internal class Names { public const string Add = "Add"; }

        /// <summary>
        /// Null until onPropertiesSet has run; the list members below use it without a null check,
        /// so that hook must run before any of them is called.
        /// </summary>
        PropertiedCollection<DataLink> _datalinks;
        /// <summary>
        /// Stays null when the properties carry no "Position" entry and the setter has not been
        /// called.
        /// </summary>
        HubDefViewDefDataLinkPosition _position;

        #region Constructors

        public AddHubDefViewDefDataLink() : base(Names.Add) {
        }

        public AddHubDefViewDefDataLink(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Public methods

        public HubDefViewDefDataLinkPosition Position() {
            return _position;
        }

        /// <summary>
        /// Writes the position's properties before caching it, so the stored entry and _position
        /// agree; a null position is passed on as null to both. Returns this for chaining.
        /// </summary>
        public AddHubDefViewDefDataLink Position(HubDefViewDefDataLinkPosition position) {
            Properties.Properties("Position", position?.Properties);
            _position = position;
            return this;
        }

        protected override void onPropertiesSet() {
            // Built over this object's whole Properties rather than a child entry, so the list's
            // items are the object's own nested entries.
            _datalinks = new DataLinkCollection(Properties);

            var position = Properties.Properties("Position");
            if (position != null)
                _position = new HubDefViewDefDataLinkPosition(position);
        }

        #endregion

        #region IList<DataLink> and others

        public int Count => ((ICollection<DataLink>)_datalinks).Count;

        public bool IsReadOnly => ((ICollection<DataLink>)_datalinks).IsReadOnly;

        public DataLink this[int index] { get => ((IList<DataLink>)_datalinks)[index]; set => ((IList<DataLink>)_datalinks)[index] = value; }

        public bool CanMoveUp(DataLink t) {
            return _datalinks.CanMoveUp(t);
        }

        public bool Up(DataLink t) {
            return _datalinks.Up(t);
        }

        public bool CanMoveDown(DataLink t) {
            return _datalinks.CanMoveDown(t);
        }

        public bool Down(DataLink t) {
            return _datalinks.Down(t);
        }

        public void MoveTo(DataLink t, int index) {
            _datalinks.MoveTo(t, index);
        }

        public DataLink Get(int index) {
            return _datalinks.Get(index);
        }

        public void Remove(int index) {
            _datalinks.Remove(index);
        }

        public void Replace(int index, DataLink t) {
            _datalinks.Replace(index, t);
        }

        public int IndexOf(DataLink item) {
            return _datalinks.IndexOf(item);
        }

        public void Insert(int index, DataLink item) {
            _datalinks.Insert(index, item);
        }

        /// <summary>
        /// Goes through the IList view, while Remove(int) calls the collection's own method; both
        /// pass the index on unchanged.
        /// </summary>
        public void RemoveAt(int index) {
            ((IList<DataLink>)_datalinks).RemoveAt(index);
        }

        public void Add(DataLink item) {
            _datalinks.Add(item);
        }

        public void Clear() {
            _datalinks.Clear();
        }

        public bool Contains(DataLink item) {
            return _datalinks.Contains(item);
        }

        public void CopyTo(DataLink[] array, int arrayIndex) {
            ((ICollection<DataLink>)_datalinks).CopyTo(array, arrayIndex);
        }

        public bool Remove(DataLink item) {
            return _datalinks.Remove(item);
        }

        public IEnumerator<DataLink> GetEnumerator() {
            return _datalinks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _datalinks.GetEnumerator();
        }
        #endregion
    }
}
