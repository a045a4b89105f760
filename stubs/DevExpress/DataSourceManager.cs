// Stand-in for DevExpress.XtraReports DataSourceManager: only the members alnevan.reporting.devexpress and
// kBuilder call. It finds the data sources a report holds (its own, its component storage's) and the report
// elements bound to one.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports
{
    public static class DataSourceManager
    {
        public static object[] GetDataSources(XtraReport report, bool includeSubReports)
        {
            var found = new List<object>();
            foreach (var assignable in assignables(report))
            {
                if (assignable.DataSource != null && !found.Contains(assignable.DataSource))
                {
                    found.Add(assignable.DataSource);
                }
            }
            foreach (var component in report.ComponentStorage)
            {
                if (!found.Contains(component))
                {
                    found.Add(component);
                }
            }
            return found.ToArray();
        }

        public static IDataSourceAssignable[] GetDataSourceAssignablesByDataSource(XtraReport report, object dataSource, bool includeSubReports)
        {
            return assignables(report).Where(a => ReferenceEquals(a.DataSource, dataSource)).ToArray();
        }

        /// <summary>Keeps the data sources in the report's component storage so that layouts save them.</summary>
        public static void AddDataSources(XtraReport report, params IComponent[] dataSources)
        {
            foreach (var dataSource in dataSources)
            {
                if (!report.ComponentStorage.Contains(dataSource))
                {
                    report.ComponentStorage.Add(dataSource);
                }
            }
        }

        private static IEnumerable<IDataSourceAssignable> assignables(XRControl control)
        {
            if (control is IDataSourceAssignable assignable)
            {
                yield return assignable;
            }
            foreach (var child in control.Children)
            {
                foreach (var inner in assignables(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
