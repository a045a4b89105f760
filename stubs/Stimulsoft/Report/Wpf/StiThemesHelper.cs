// Stand-in for Stimulsoft Reports.WPF (StiThemesHelper): only the members this project calls.
using System.Windows;

namespace Stimulsoft.Report.Wpf
{
    /// <summary>
    /// Keeps the chosen Office 2013 theme and publishes it into an application's resources.
    /// </summary>
    public static class StiThemesHelper
    {
        public static StiOffice2013Theme Office2013Theme { get; private set; }

        public static StiOffice2013ThemeStyle Office2013ThemeStyle { get; private set; }

        public static void SetOffice2013ThemeInfo(StiOffice2013Theme theme, StiOffice2013ThemeStyle style)
        {
            Office2013Theme = theme;
            Office2013ThemeStyle = style;
        }

        public static void LoadTheme(Application application)
        {
            application.Resources[typeof(StiOffice2013Theme)] = Office2013Theme;
            application.Resources[typeof(StiOffice2013ThemeStyle)] = Office2013ThemeStyle;
        }
    }
}
