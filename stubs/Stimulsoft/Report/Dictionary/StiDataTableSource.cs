// Stand-in for Stimulsoft Reports.WPF (StiDataTableSource): only the members this project calls.
namespace Stimulsoft.Report.Dictionary
{
    public class StiDataTableSource : StiDataSource
    {
        public StiDataTableSource(string nameInSource, string name, string alias) : base(nameInSource, name, alias)
        {
        }
    }
}
