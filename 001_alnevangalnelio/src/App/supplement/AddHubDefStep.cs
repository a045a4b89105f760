/*
 * Represents an "Add" step entry whose content is an ordered list of Step items kept over its
 * Properties. onPropertiesSet builds the list, and each ordering and list member passes straight
 * through to it, so the class itself acts as an IOrdered<Step>.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefStep : HubDefStep, IOrdered<Step>
    {
        /// <summary>
        /// Null until onPropertiesSet runs; every member below depends on it.
        /// </summary>
        private PropertiedCollection<Step> _steps;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefStep() : base(Names.Add) { }

        public AddHubDefStep(PropertyCollection properties) : base(properties) { }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // A reload replaces the list with a new one over the current Properties.
            _steps = new PropertiedCollection<Step>(Properties);
        }

        #endregion

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the ICollection or IList
        /// view of _steps.
        /// </summary>
        public int Count => ((System.Collections.Generic.ICollection<Step>)_steps).Count;

        public bool IsReadOnly => ((System.Collections.Generic.ICollection<Step>)_steps).IsReadOnly;

        public Step this[int index] { get => ((System.Collections.Generic.IList<Step>)_steps)[index]; set => ((System.Collections.Generic.IList<Step>)_steps)[index] = value; }

        public bool CanMoveUp(Step t)
        {
            return _steps.CanMoveUp(t);
        }

        public bool Up(Step t)
        {
            return _steps.Up(t);
        }

        public bool CanMoveDown(Step t)
        {
            return _steps.CanMoveDown(t);
        }

        public bool Down(Step t)
        {
            return _steps.Down(t);
        }

        /// <summary>
        /// Range and membership handling are left to the collection; nothing is checked here.
        /// </summary>
        public void MoveTo(Step t, int index)
        {
            _steps.MoveTo(t, index);
        }

        public Step Get(int index)
        {
            return _steps.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself, distinct from the IList RemoveAt below.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _steps.Remove(index);
        }

        public void Replace(int index, Step t) // replace
        {
            _steps.Replace(index, t);
        }

        public int IndexOf(Step item)
        {
            return _steps.IndexOf(item);
        }

        public void Insert(int index, Step item)
        {
            _steps.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((System.Collections.Generic.IList<Step>)_steps).RemoveAt(index);
        }

        public void Add(Step item)
        {
            _steps.Add(item);
        }

        public void Clear()
        {
            _steps.Clear();
        }

        public bool Contains(Step item)
        {
            return _steps.Contains(item);
        }

        public void CopyTo(Step[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<Step>)_steps).CopyTo(array, arrayIndex);
        }

        public bool Remove(Step item)
        {
            return _steps.Remove(item);
        }

        public System.Collections.Generic.IEnumerator<Step> GetEnumerator()
        {
            return _steps.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _steps.GetEnumerator();
        }

        #endregion

    }
}
