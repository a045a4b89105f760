/*
 * Shows the release notes in an embedded web browser and restyles the loaded page to match the
 * application's theme colours. The browser stays hidden until styling is applied, so the unstyled
 * page is not shown. Navigation starts on window load, using the address from the
 * ReleaseNotesViewModel set as DataContext. F5 refresh is swallowed.
 */
using alnevan.resourcebuilder.kBuilder.Controls;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public partial class ReleaseNotesView : MetroWindow
    {
        /// <summary>
        /// Stored in a field so the handler stays referenced by the window after OnLoaded returns.
        /// </summary>
        WebBrowserHostUIHandler _handler = null;

        public ReleaseNotesView()
        {
			InitializeComponent();
            // Made visible again only at the end of LoadCompleted, once the theme rules are in
            // place.
            releaseNotesViewer.Visibility = Visibility.Hidden;

            releaseNotesViewer.PreviewKeyDown += delegate (object sender, KeyEventArgs args) {
                // ignore F5 key - prevent refresh
                if (args.Key == Key.F5) {
                    args.Handled = true;
                }
            };

            this.Loaded += OnLoaded;
            releaseNotesViewer.LoadCompleted += ReleaseNotesViewer_LoadCompleted;
        }

        private void ReleaseNotesViewer_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // Modify the browser's style sheet to match the embedded theme
            mshtml.IHTMLStyleSheet styleSheet = ((mshtml.IHTMLDocument2)releaseNotesViewer.Document).createStyleSheet("", 0);
            // FindResource throws if either key is missing from the window's resource scope.
            SolidColorBrush foreground = (SolidColorBrush)FindResource("TextForeground");
            SolidColorBrush background = (SolidColorBrush)FindResource("DocumentBackground");
            // Color.ToString gives "#AARRGGBB"; Substring(3) drops "#" and alpha, e.g. "#FF1E1E1E"
            // becomes "1E1E1E" for CSS. Index -1 appends each rule.
            styleSheet.addRule("body", "background-color: #" + background.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("body", "scrollbar-face-color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("body", "scrollbar-track-color: #" + background.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("body", "scrollbar-arrow-color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("h1", "color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("h2", "color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("p", "color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            styleSheet.addRule("li", "color: #" + foreground.Color.ToString().Substring(3) + ";", -1);
            releaseNotesViewer.Visibility = Visibility.Visible;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The cast requires the DataContext to be a ReleaseNotesViewModel by the time the
            // window loads.
            ReleaseNotesViewModel model = (ReleaseNotesViewModel)this.DataContext;
            
            // Created before navigation so the context-menu setting is in place when the page
            // appears.
            _handler = new WebBrowserHostUIHandler(releaseNotesViewer)
            {
                IsWebBrowserContextMenuEnabled = false
            };

            releaseNotesViewer.Navigate(model.ReleaseNotes);
        }
	}
}
