/*
 * A HubDef named "Copy" that also acts as an ordered list of hub definitions. The onPropertiesSet
 * override builds a HubDefCollection over this object's own Properties, so the listed HubDefs are
 * its nested entries. Every IList and IOrdered member forwards to that collection, passing
 * arguments and results through unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement {
    public class CopyHubDef: HubDef, IOrdered<HubDef> {
        internal class Names { public const string Copy = "Copy"; }

        /// <summary>
        /// Null until onPropertiesSet runs; the list members dereference it without checking, so
        /// they need that hook to have run first.
        /// </summary>
        PropertiedCollection<HubDef> _hubDefs;

        #region Constructors

        public CopyHubDef() : base(Names.Copy) {

        }
        public CopyHubDef(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Public methods

        protected override void onPropertiesSet() {
            // Rebuilt from the current Properties each time the hook runs, replacing any
            // collection built before.
            _hubDefs = new HubDefCollection(Properties);
        }

        #endregion

        #region IList<HubDef> and others

        /// <summary>
        /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo use interface casts; Up, Down,
        /// MoveTo and the other ordering calls use the collection's own methods.
        /// </summary>
        public int Count => ((ICollection<HubDef>)_hubDefs).Count;

        public bool IsReadOnly => ((ICollection<HubDef>)_hubDefs).IsReadOnly;

        public HubDef this[int index] { get => ((IList<HubDef>)_hubDefs)[index]; set => ((IList<HubDef>)_hubDefs)[index] = value; }

        public bool CanMoveUp(HubDef t) {
            return _hubDefs.CanMoveUp(t);
        }

        public bool Up(HubDef t) {
            return _hubDefs.Up(t);
        }

        public bool CanMoveDown(HubDef t) {
            return _hubDefs.CanMoveDown(t);
        }

        public bool Down(HubDef t) {
            return _hubDefs.Down(t);
        }

        public void MoveTo(HubDef t, int index) {
            _hubDefs.MoveTo(t, index);
        }

        public HubDef Get(int index) {
            return _hubDefs.Get(index);
        }

        public void Remove(int index) {
            _hubDefs.Remove(index);
        }

        public void Replace(int index, HubDef t) {
            _hubDefs.Replace(index, t);
        }

        public int IndexOf(HubDef item) {
            return _hubDefs.IndexOf(item);
        }

        public void Insert(int index, HubDef item) {
            _hubDefs.Insert(index, item);
        }

        /// <summary>
        /// Index removal goes through the IList view, whereas Remove(int) above calls the
        /// collection's own Remove overload.
        /// </summary>
        public void RemoveAt(int index) {
            ((IList<HubDef>)_hubDefs).RemoveAt(index);
        }

        public void Add(HubDef item) {
            _hubDefs.Add(item);
        }

        public void Clear() {
            _hubDefs.Clear();
        }

        public bool Contains(HubDef item) {
            return _hubDefs.Contains(item);
        }

        public void CopyTo(HubDef[] array, int arrayIndex) {
            ((ICollection<HubDef>)_hubDefs).CopyTo(array, arrayIndex);            
        }

        public bool Remove(HubDef item) {
            return _hubDefs.Remove(item);
        }

        public IEnumerator<HubDef> GetEnumerator() {
            return _hubDefs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _hubDefs.GetEnumerator();
        }
        #endregion        
    }
}
