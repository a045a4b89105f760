// Stand-in for Stimulsoft Reports.WPF (StiOffice2013ThemeStyle): only the values this project uses.
namespace Stimulsoft.Report.Wpf
{
    public enum StiOffice2013ThemeStyle
    {
        Light
    }
}
