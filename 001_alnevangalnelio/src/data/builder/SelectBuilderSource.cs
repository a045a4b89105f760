/*
 * Keeps an ordered list of top-level selects keyed by name: adding a name that is already present
 * drops the earlier entry and appends the new one at the end. For example, adding A, B, then A
 * again leaves [B, A(new)].
 */
namespace alnevan.galnelio.data.builder
{
    using System.Collections.Generic;

    public class SelectBuilderSource
    {
        public List<Select> Selects
        {
            get
            {
                return _selects;
            }
        }


        protected List<Select> _selects = new List<Select>();
        /// <summary>
        /// Maps each name to the Select currently in _selects, so a replacement can find and remove
        /// the earlier entry.
        /// </summary>
        protected IDictionary<string, Select> _addedSelects = new Dictionary<string, Select>();

        public SelectBuilderSource()
        {
        }

        public void AddSelect(string Select)
        {
            addSelect(new Select() { Name = Select });
        }

        public void AddSelect(Select select)
        {
            addSelect(select);
        }

        public void AddSelect(IEnumerable<Select> selects)
        {
            foreach (Select select in selects)
            {
                addSelect(select);
            }
        }

        /// <summary>
        /// A null Name makes the dictionary lookup throw ArgumentNullException.
        /// </summary>
        private void addSelect(Select select)
        {
            if (_addedSelects.ContainsKey(select.Name))
                _selects.Remove(_addedSelects[select.Name]);
            _selects.Add(select);
            _addedSelects[select.Name] = select;

        }
    }
}
