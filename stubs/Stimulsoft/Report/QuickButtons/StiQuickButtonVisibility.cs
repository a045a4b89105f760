// Stand-in for Stimulsoft Reports.WPF (StiQuickButtonVisibility): only the values this project uses.
namespace Stimulsoft.Report.QuickButtons
{
    public enum StiQuickButtonVisibility
    {
        Visible,
        NoVisible
    }
}
