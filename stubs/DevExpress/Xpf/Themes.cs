// Stand-in for DevExpress.Xpf.Core themes: only the members kBuilder calls. A theme is a name an element
// carries (ThemeManager.ThemeName); no theme resources exist to load, so preloading records the names asked for.
using System.Collections.Generic;
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public class Theme
    {
        public static readonly Theme VS2019Blue = new Theme("VS2019Blue");

        public static readonly Theme VS2019Dark = new Theme("VS2019Dark");

        public string Name { get; }

        public Theme(string name)
        {
            Name = name;
        }
    }

    public static class ApplicationThemeHelper
    {
        /// <summary>The theme every DevExpress element takes unless it sets its own; "None" turns it off.</summary>
        public static string ApplicationThemeName { get; set; }
    }

    public static class CompatibilitySettings
    {
        public static bool AllowThemePreload { get; set; }
    }

    public static class ThemeManager
    {
        private static readonly List<string> _preloaded = new List<string>();

        public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached(
            "ThemeName", typeof(string), typeof(ThemeManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static IReadOnlyList<string> PreloadedThemes => _preloaded;

        public static string GetThemeName(DependencyObject element)
        {
            return (string)element.GetValue(ThemeNameProperty);
        }

        public static void SetThemeName(DependencyObject element, string themeName)
        {
            element.SetValue(ThemeNameProperty, themeName);
        }

        public static void SetTheme(DependencyObject element, Theme theme)
        {
            SetThemeName(element, theme?.Name);
        }

        /// <summary>Takes effect only when CompatibilitySettings.AllowThemePreload was set first.</summary>
        public static void PreloadThemeResource(string themeName, bool runInBackground)
        {
            if (CompatibilitySettings.AllowThemePreload && !_preloaded.Contains(themeName))
            {
                _preloaded.Add(themeName);
            }
        }
    }
}
