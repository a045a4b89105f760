/*
 * Represents an "Add" field-definition entry whose content is an ordered list of FieldDef items
 * kept over its Properties. The list is created only when onPropertiesSet runs. Every ordering and
 * list member passes straight through to it, and the class adds no checks or state of its own.
 * Because the class is itself the ordered list, callers can use it anywhere an IOrdered<FieldDef>
 * is expected.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddHubDefFieldDef : HubDefFieldDef, IOrdered<FieldDef>
    {
        /// <summary>
        /// Null until onPropertiesSet runs, so every member below needs that call to have happened
        /// first.
        /// </summary>
        private PropertiedCollection<FieldDef> _fieldDefs;

        /// <summary>
        /// Creates an empty entry whose property name is Names.Add.
        /// </summary>
        public AddHubDefFieldDef() : base(Names.Add) { }

        public AddHubDefFieldDef(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The list is built over Properties, which wraps every child property collection as a
        /// FieldDef in stored order, so each child entry produces exactly one FieldDef.
        /// </summary>
        protected override void onPropertiesSet()
        {
            _fieldDefs = new PropertiedCollection<FieldDef>(Properties);
        }

        internal class Names
        {
            internal const string Add = "Add";
        }

        #region IOrdered

        /// <summary>
        /// These three members use the ICollection and IList views of _fieldDefs rather than
        /// calling it directly.
        /// </summary>
        public int Count => ((System.Collections.Generic.ICollection<FieldDef>)_fieldDefs).Count;

        public bool IsReadOnly => ((System.Collections.Generic.ICollection<FieldDef>)_fieldDefs).IsReadOnly;

        /// <summary>
        /// Setting through the indexer writes into the collection via its IList view; the class
        /// keeps no separate copy.
        /// </summary>
        public FieldDef this[int index] { get => ((System.Collections.Generic.IList<FieldDef>)_fieldDefs)[index]; set => ((System.Collections.Generic.IList<FieldDef>)_fieldDefs)[index] = value; }

        public bool CanMoveUp(FieldDef t)
        {
            return _fieldDefs.CanMoveUp(t);
        }

        public bool Up(FieldDef t)
        {
            return _fieldDefs.Up(t);
        }

        public bool CanMoveDown(FieldDef t)
        {
            return _fieldDefs.CanMoveDown(t);
        }

        public bool Down(FieldDef t)
        {
            return _fieldDefs.Down(t);
        }

        /// <summary>
        /// Bounds and position handling are left entirely to the collection; this class adds
        /// nothing before forwarding.
        /// </summary>
        public void MoveTo(FieldDef t, int index)
        {
            _fieldDefs.MoveTo(t, index);
        }

        public FieldDef Get(int index)
        {
            return _fieldDefs.Get(index);
        }

        /// <summary>
        /// Index-based removal on the collection itself; RemoveAt below goes through the IList
        /// interface instead.
        /// </summary>
        public void Remove(int index) // RemoveAt
        {
            _fieldDefs.Remove(index);
        }

        public void Replace(int index, FieldDef t) // replace
        {
            _fieldDefs.Replace(index, t);
        }

        public int IndexOf(FieldDef item)
        {
            return _fieldDefs.IndexOf(item);
        }

        public void Insert(int index, FieldDef item)
        {
            _fieldDefs.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((System.Collections.Generic.IList<FieldDef>)_fieldDefs).RemoveAt(index);
        }

        public void Add(FieldDef item)
        {
            _fieldDefs.Add(item);
        }

        public void Clear()
        {
            _fieldDefs.Clear();
        }

        public bool Contains(FieldDef item)
        {
            return _fieldDefs.Contains(item);
        }

        public void CopyTo(FieldDef[] array, int arrayIndex)
        {
            ((System.Collections.Generic.ICollection<FieldDef>)_fieldDefs).CopyTo(array, arrayIndex);
        }

        public bool Remove(FieldDef item)
        {
            return _fieldDefs.Remove(item);
        }

        public System.Collections.Generic.IEnumerator<FieldDef> GetEnumerator()
        {
            return _fieldDefs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _fieldDefs.GetEnumerator();
        }

        #endregion

    }
}
