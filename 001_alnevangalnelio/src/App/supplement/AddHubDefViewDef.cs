/*
 * Represents an "Add" view-definition entry whose content is an ordered list of ViewDef items kept
 * over its Properties. onPropertiesSet creates the list. Every ordering and list member forwards
 * to it with no logic of its own, which lets the class be passed wherever an IOrdered<ViewDef> is
 * expected.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefViewDef : HubDefViewDef, IOrdered<ViewDef>
    {
        /// <summary>
        /// Null until onPropertiesSet runs, so members called before then have no list behind them.
        /// </summary>
        private PropertiedCollection<ViewDef> _viewDefs;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefViewDef() : base(Names.Add) { }

        public AddHubDefViewDef(PropertyCollection properties) : base(properties) { }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // Each reload rebuilds the list from the current Properties.
            _viewDefs = new PropertiedCollection<ViewDef>(Properties);
        }

        #endregion

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the ICollection or IList
        /// view of _viewDefs.
        /// </summary>
        public int Count => ((System.Collections.Generic.ICollection<ViewDef>)_viewDefs).Count;

        public bool IsReadOnly => ((System.Collections.Generic.ICollection<ViewDef>)_viewDefs).IsReadOnly;

        public ViewDef this[int index] { get => ((System.Collections.Generic.IList<ViewDef>)_viewDefs)[index]; set => ((System.Collections.Generic.IList<ViewDef>)_viewDefs)[index] = value; }

        public bool CanMoveUp(ViewDef t)
        {
            return _viewDefs.CanMoveUp(t);
        }

        public bool Up(ViewDef t)
        {
            return _viewDefs.Up(t);
        }

        public bool CanMoveDown(ViewDef t)
        {
            return _viewDefs.CanMoveDown(t);
        }

        public bool Down(ViewDef t)
        {
            return _viewDefs.Down(t);
        }

        /// <summary>
        /// The collection handles range and membership rules; this class only forwards the call.
        /// </summary>
        public void MoveTo(ViewDef t, int index)
        {
            _viewDefs.MoveTo(t, index);
        }

        public ViewDef Get(int index)
        {
            return _viewDefs.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself; RemoveAt below reaches removal through the
        /// IList interface.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _viewDefs.Remove(index);
        }

        public void Replace(int index, ViewDef t) // replace
        {
            _viewDefs.Replace(index, t);
        }

        public int IndexOf(ViewDef item)
        {
            return _viewDefs.IndexOf(item);
        }

        public void Insert(int index, ViewDef item)
        {
            _viewDefs.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((System.Collections.Generic.IList<ViewDef>)_viewDefs).RemoveAt(index);
        }

        public void Add(ViewDef item)
        {
            _viewDefs.Add(item);
        }

        public void Clear()
        {
            _viewDefs.Clear();
        }

        public bool Contains(ViewDef item)
        {
            return _viewDefs.Contains(item);
        }

        public void CopyTo(ViewDef[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<ViewDef>)_viewDefs).CopyTo(array, arrayIndex);
        }

        public bool Remove(ViewDef item)
        {
            return _viewDefs.Remove(item);
        }

        public System.Collections.Generic.IEnumerator<ViewDef> GetEnumerator()
        {
            return _viewDefs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _viewDefs.GetEnumerator();
        }

        #endregion

    }
}
