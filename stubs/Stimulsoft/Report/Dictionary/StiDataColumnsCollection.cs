// Stand-in for Stimulsoft Reports.WPF (StiDataColumnsCollection): only the members this project calls.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataColumnsCollection : Collection<StiDataColumn>
    {
        public StiDataColumn Add(string name, string alias, Type type)
        {
            var column = new StiDataColumn(name, alias, type);
            Add(column);
            return column;
        }

        public bool Contains(string name)
        {
            return this.Any(c => c.Name == name);
        }

        public void Sort(StiSortOrder order)
        {
            var sorted = order == StiSortOrder.Ascending
                ? this.OrderBy(c => c.Name, StringComparer.OrdinalIgnoreCase).ToList()
                : this.OrderByDescending(c => c.Name, StringComparer.OrdinalIgnoreCase).ToList();
            Clear();
            sorted.ForEach(Add);
        }
    }
}
