// Stand-in for Stimulsoft Reports.WPF (StiOffice2013Theme): only the values this project uses.
namespace Stimulsoft.Report.Wpf
{
    public enum StiOffice2013Theme
    {
        Blue
    }
}
