/*
 * Represents an "Add" query entry whose content is an ordered list of Query items kept over its
 * Properties. The list comes into being in onPropertiesSet. Every ordering and list member then
 * forwards to it without extra logic, so the class can stand in wherever an IOrdered<Query> is
 * needed.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefQuery : HubDefQuery, IOrdered<Query>
    {
        /// <summary>
        /// Null until onPropertiesSet runs; any member called earlier has no list to forward to.
        /// </summary>
        private PropertiedCollection<Query> _queries;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefQuery() : base(Names.Add) { }

        public AddHubDefQuery(PropertyCollection properties) : base(properties) { }

        #region Properties Deserialization

        /// <summary>
        /// The list is built over Properties, which wraps every child property collection as a
        /// Query, so each child entry produces exactly one Query.
        /// </summary>
        protected override void onPropertiesSet()
        {
            _queries = new PropertiedCollection<Query>(Properties);
        }

        #endregion

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// These members use the ICollection and IList views of _queries instead of calling it
        /// directly.
        /// </summary>
        public int Count => ((System.Collections.Generic.ICollection<Query>)_queries).Count;

        public bool IsReadOnly => ((System.Collections.Generic.ICollection<Query>)_queries).IsReadOnly;

        /// <summary>
        /// Reads and writes go through the collection's IList view; nothing is cached in this
        /// class.
        /// </summary>
        public Query this[int index] { get => ((System.Collections.Generic.IList<Query>)_queries)[index]; set => ((System.Collections.Generic.IList<Query>)_queries)[index] = value; }

        public bool CanMoveUp(Query t)
        {
            return _queries.CanMoveUp(t);
        }

        public bool Up(Query t)
        {
            return _queries.Up(t);
        }

        public bool CanMoveDown(Query t)
        {
            return _queries.CanMoveDown(t);
        }

        public bool Down(Query t)
        {
            return _queries.Down(t);
        }

        /// <summary>
        /// Moving, bounds handling and reordering rules belong to the collection; this method only
        /// forwards.
        /// </summary>
        public void MoveTo(Query t, int index)
        {
            _queries.MoveTo(t, index);
        }

        public Query Get(int index)
        {
            return _queries.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself; RemoveAt below goes through the IList
        /// interface.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _queries.Remove(index);
        }

        public void Replace(int index, Query t) // replace
        {
            _queries.Replace(index, t);
        }

        public int IndexOf(Query item)
        {
            return _queries.IndexOf(item);
        }

        public void Insert(int index, Query item)
        {
            _queries.Insert(index, item);
        }

        /// <summary>
        /// Removal through the IList view of the collection, unlike Remove(int) above.
        /// </summary>
        public void RemoveAt(int index)
        {
            ((System.Collections.Generic.IList<Query>)_queries).RemoveAt(index);
        }

        public void Add(Query item)
        {
            _queries.Add(item);
        }

        public void Clear()
        {
            _queries.Clear();
        }

        public bool Contains(Query item)
        {
            return _queries.Contains(item);
        }

        public void CopyTo(Query[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<Query>)_queries).CopyTo(array, arrayIndex);
        }

        public bool Remove(Query item)
        {
            return _queries.Remove(item);
        }

        public System.Collections.Generic.IEnumerator<Query> GetEnumerator()
        {
            return _queries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _queries.GetEnumerator();
        }

        #endregion

    }
}
