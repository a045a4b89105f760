/*
 * Represents an "Add" directive entry that holds an ordered list of Directive items and an
 * optional visual position, both stored in the entry's Properties. onPropertiesSet rebuilds the
 * list and the position from Properties. Every list member of the class forwards to that list, so
 * those members depend on onPropertiesSet having run first. The Position setter writes into
 * Properties and caches the object in the same call, so the stored form and the cached field stay
 * in step.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefDirective : HubDefDirective, IOrdered<Directive>
    {
        /// <summary>
        /// Built in onPropertiesSet over Properties; it stays null until then.
        /// </summary>
        private PropertiedCollection<Directive> _directives;
        /// <summary>
        /// Cached wrapper of the "Position" child of Properties; null until one is set or loaded.
        /// </summary>
        private HubDefViewDefVisualPosition _position;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefDirective() : base(Names.Add) { }

        public AddHubDefDirective(PropertyCollection properties) : base(properties) { }

        public HubDefViewDefVisualPosition Position() { return _position; }

        /// <summary>
        /// Stores the position's properties under "Position" before caching it, so a later reload
        /// through onPropertiesSet yields the same position; a null position passes null to
        /// Properties.Properties as well.
        /// </summary>
        public AddHubDefDirective Position(HubDefViewDefVisualPosition position)
        {
            Properties.Properties("Position", position?.Properties);
            this._position = position;
            return this;
        }

        #region Properties Deserialization

        protected override void onPropertiesSet()
        {
            // Directive.Create is handed to the collection as the factory for its entries, unlike
            // the other Add classes here, which pass only Properties.
            _directives = new PropertiedCollection<Directive>(Properties, Directive.Create);

            PropertyCollection position = Properties.Properties("Position");
            // When no "Position" child exists, the previous _position is kept rather than cleared.
            if (position != null)
            {
                _position = new HubDefViewDefVisualPosition(position);
            }
        }

        #endregion

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// Count, IsReadOnly, the indexer, RemoveAt and CopyTo reach _directives through its
        /// ICollection or IList view, while the other members call it directly.
        /// </summary>
        public int Count => ((ICollection<Directive>)_directives).Count;

        public bool IsReadOnly => ((ICollection<Directive>)_directives).IsReadOnly;

        public Directive this[int index] { get => ((IList<Directive>)_directives)[index]; set => ((IList<Directive>)_directives)[index] = value; }

        public bool CanMoveUp(Directive t)
        {
            return _directives.CanMoveUp(t);
        }

        public bool Up(Directive t)
        {
            return _directives.Up(t);
        }

        public bool CanMoveDown(Directive t)
        {
            return _directives.CanMoveDown(t);
        }

        public bool Down(Directive t)
        {
            return _directives.Down(t);
        }

        public void MoveTo(Directive t, int index)
        {
            _directives.MoveTo(t, index);
        }

        public Directive Get(int index)
        {
            return _directives.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself; RemoveAt below reaches removal through the
        /// IList interface instead.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _directives.Remove(index);
        }

        public void Replace(int index, Directive t) // replace
        {
            _directives.Replace(index, t);
        }

        public int IndexOf(Directive item)
        {
            return _directives.IndexOf(item);
        }

        public void Insert(int index, Directive item)
        {
            _directives.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<Directive>)_directives).RemoveAt(index);
        }

        public void Add(Directive item)
        {
            _directives.Add(item);
        }

        public void Clear()
        {
            _directives.Clear();
        }

        public bool Contains(Directive item)
        {
            return _directives.Contains(item);
        }

        public void CopyTo(Directive[] array, int arrayIndex)
        {
            ((ICollection<Directive>)_directives).CopyTo(array, arrayIndex);
        }

        public bool Remove(Directive item)
        {
            return _directives.Remove(item);
        }

        public IEnumerator<Directive> GetEnumerator()
        {
            return _directives.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _directives.GetEnumerator();
        }

        #endregion

    }
}
