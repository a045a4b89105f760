// Stand-in for Stimulsoft Reports.WPF (StiDataSourcesCollection): only the members this project calls.
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataSourcesCollection
    {
        public List<StiDataSource> Items { get; } = new List<StiDataSource>();

        public void Add(StiDataSource dataSource)
        {
            Items.Add(dataSource);
        }
    }
}
