// Stand-in for DevExpress.XtraReports.Parameters: only the members alnevan.reporting.devexpress and kBuilder call.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public Type Type { get; set; } = typeof(string);

        public object Value { get; set; }

        public bool Visible { get; set; } = true;

        public bool AllowNull { get; set; }

        public bool MultiValue { get; set; }

        public object Tag { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>The parameter of that name, or null when the report has none.</summary>
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }
}
