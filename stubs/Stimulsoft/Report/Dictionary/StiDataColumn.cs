// Stand-in for Stimulsoft Reports.WPF (StiDataColumn): only the members this project calls.
using System;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataColumn
    {
        public StiDataColumn(string name, string alias, Type type)
        {
            Name = name;
            Alias = alias;
            Type = type;
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public Type Type { get; set; }
    }
}
