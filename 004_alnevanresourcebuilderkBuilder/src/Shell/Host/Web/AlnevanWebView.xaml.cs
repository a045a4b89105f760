/*
 * User control that hosts an embedded browser for a web view model. The browser stays hidden
 * behind a busy indicator until the first page finishes loading. When the control is loaded for
 * the first time, it takes the start URL from its AlnevanWebViewModel DataContext. Later Loaded
 * events, such as after the control is re-attached, leave the page alone and call UpdateTheme
 * instead.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Resources;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

using EO.WebBrowser;
using static EO.WebBrowser.Runtime;

using Gemini.Framework.Themes;

using Microsoft.Win32;

using CERefs = System.Collections.Generic.Dictionary<string, string>;
using NVPairs = System.Collections.Generic.KeyValuePair<string, string>;

namespace alnevan.resourcebuilder.kBuilder.Shell.Host.Web
{
    /// <summary>
    /// Interaction logic for AlnevanWebView.xaml
    /// </summary>
    public partial class AlnevanWebView : UserControl
    {
        IThemeManager _themeManager;

        public AlnevanWebView()
        {
            InitializeComponent();
            // Starts collapsed so a half-loaded page is not shown; WebView_LoadCompleted makes it
            // visible.
            hostViewer.Visibility = Visibility.Collapsed;
            this.Loaded += OnLoaded;
            hostViewer.WebView.NeedCredentials += WebView_NeedCredentials;
            hostViewer.WebView.LoadCompleted += WebView_LoadCompleted;

            _themeManager = IoC.Get<IThemeManager>();
        }

        /// <summary>
        /// Fires for each completed load: it reveals the browser and stops and hides the busy
        /// indicator.
        /// </summary>
        private void WebView_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            UpdateTheme();

            hostViewer.Visibility = Visibility.Visible;
            busyProgress.IsActive = false;
            busy.Visibility = Visibility.Hidden;
        }

        private void UpdateTheme()
        {
        }

        private void WebView_NeedCredentials(object sender, NeedCredentialsEventArgs e)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // An empty Url means no page has been requested yet, so this is the first load;
            // otherwise the existing page is kept.
            if (hostViewer.WebView.Url == string.Empty)
            {
                // DataContext must already be a AlnevanWebViewModel here, or the cast throws.
                var webViewModel = (AlnevanWebViewModel)this.DataContext;
                hostViewer.WebView.Url = webViewModel.Url;
            }
            else
                UpdateTheme();
        }
    }
}
