// Stand-in for Stimulsoft Reports.WPF (StiSortOrder): only the values this project uses.
namespace Stimulsoft.Report.Dictionary
{
    public enum StiSortOrder
    {
        Ascending,
        Descending
    }
}
