// Stand-in for Stimulsoft Reports.WPF (StiDictionary): only the members this project calls.
namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        public StiDataSourcesCollection DataSources { get; } = new StiDataSourcesCollection();

        public StiDataRelationsCollection Relations { get; } = new StiDataRelationsCollection();
    }
}
