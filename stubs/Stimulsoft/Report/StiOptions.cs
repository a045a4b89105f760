// Stand-in for Stimulsoft Reports.WPF (StiOptions): only the options this project sets.
using Stimulsoft.Report.QuickButtons;

namespace Stimulsoft.Report
{
    /// <summary>
    /// Setting these only stores the value here; in Stimulsoft they change the designer's menus,
    /// toolbars and theme.
    /// </summary>
    public static class StiOptions
    {
        public static class Designer
        {
            public static bool DontAskSaveReport { get; set; }
            public static bool SaveReportWhenDontAskSaveReport { get; set; } = true;
            public static bool CanDesignerChangeReportFileName { get; set; } = true;
            public static bool ShowRibbonWindowTitleInWpf { get; set; } = true;
            public static StiQuickButtonVisibility ShowQuickButtons { get; set; } = StiQuickButtonVisibility.Visible;
            public static int[] AutoSaveIntervals { get; set; } = new int[] { };

            public static class Ribbon
            {
                public static bool ShowMainMenuNew { get; set; } = true;
                public static bool ShowMainMenuExit { get; set; } = true;
                public static bool ShowMainMenuClose { get; set; } = true;
                public static bool ShowMainMenuOptions { get; set; } = true;
                public static bool ShowAbout { get; set; } = true;
                public static bool ShowMainMenuRecentFiles { get; set; } = true;
                public static bool ShowMainMenuReportOpen { get; set; } = true;
                public static bool ShowMainMenuReportSave { get; set; } = true;
                public static bool ShowMainMenuReportSaveAs { get; set; } = true;
                public static bool ShowQuickReportOpen { get; set; } = true;
                public static bool ShowQuickReportSave { get; set; } = true;
                public static bool ShowOfficeButton { get; set; } = true;
            }

            public static class MainMenu
            {
                public static bool ShowFile { get; set; } = true;
                public static bool ShowFileRecentFiles { get; set; } = true;
            }

            public static class Toolbars
            {
                public static class StandardToolbar
                {
                    public static bool ShowClose { get; set; } = true;
                    public static bool ShowReportNew { get; set; } = true;
                    public static bool ShowReportOpen { get; set; } = true;
                    public static bool ShowReportSave { get; set; } = true;
                }
            }
        }

        public static class Wpf
        {
            public enum Themes
            {
                Office2013Theme
            }

            public static Themes CurrentTheme { get; set; }
        }
    }
}
