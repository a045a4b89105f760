/*
 * Code-behind for the ticket management page, which hosts an embedded browser and restyles the
 * loaded page to match the application's current theme. The viewer stays hidden behind a busy
 * indicator until a load completes. At that point UpdateTheme injects a stylesheet built from WPF
 * theme brushes. On the first Loaded event the view navigates to the view model's Url; on later
 * Loaded events the page is already present, so only the theme is reapplied.
 */
using Caliburn.Micro;
using EO.Internal;
using EO.WebBrowser;
using EO.Wpf;
using Gemini.Framework.Themes;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Result = EO.WebBrowser.Result;

namespace alnevan.resourcebuilder.kBuilder.Shell.TicketManagement
{
    public partial class TicketManagementView : System.Windows.Controls.UserControl
    {
        #region Fields

        private IThemeManager _themeManager;

        #endregion

        #region Constructors

        public TicketManagementView()
        {
            this.InitializeComponent();
            this.ticketManagementViewer.Visibility= System.Windows.Visibility.Hidden;
            this.Loaded += this.OnLoaded;
            this.ticketManagementViewer.WebView.NeedCredentials += this.WebView_NeedCredentials;
            this.ticketManagementViewer.WebView.LoadCompleted += this.WebView_LoadCompleted;

            // Resolved once; UpdateTheme reads CurrentTheme from it on each call to choose the
            // overlay brush.
            this._themeManager = IoC.Get<IThemeManager>();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Runs on each completed load: it applies the theme, then swaps the busy indicator for the
        /// viewer.
        /// </summary>
        private void WebView_LoadCompleted(object sender, EO.WebBrowser.LoadCompletedEventArgs e)
        {
            this.UpdateTheme();
            this.ticketManagementViewer.Visibility = System.Windows.Visibility.Visible;
            this.busyProgress.IsActive = false;
            this.busy.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void UpdateTheme()
        {
            // FindResource throws if a key is missing, and each cast throws if the resource is not
            // a SolidColorBrush.
            SolidColorBrush textForeground = (SolidColorBrush)this.FindResource("TextForeground");
            SolidColorBrush documentBackground = (SolidColorBrush)this.FindResource("DocumentBackground");
            SolidColorBrush dataGridColumnHeaderBackground = (SolidColorBrush)this.FindResource("DataGridColumnHeaderBackground");
            SolidColorBrush dataGridBackground = (SolidColorBrush)this.FindResource("DataGridBackground");
            SolidColorBrush dataGridSelectedBackground = (SolidColorBrush)this.FindResource("Brush01");
            // Only a theme named exactly Light uses Brush02; every other theme name uses Brush03.
            SolidColorBrush overlayBackground = this._themeManager.CurrentTheme.Name == "Light" ? (SolidColorBrush)this.FindResource("Brush02") : (SolidColorBrush)this.FindResource("Brush03");
            // Color.ToString gives #AARRGGBB, and Substring(3) drops the # and the alpha pair, so
            // a color with alpha FF, red 20, green 30 and blue 40 becomes #203040 in the CSS.
            // Doubled braces are literal braces in the interpolated string. The script appends a
            // new style element on each call. It also pushes a history entry and pushes it again
            // on every popstate, so going back stays on the current page.
            string javaScript = $@"var sheet = document.createElement('Style');sheet.type = 'text/css';sheet.innerText = 'body {{ background-color: #{documentBackground.Color.ToString().Substring(3)} }} body {{ scrollbar-face-color: #{textForeground.Color.ToString().Substring(3)} }} body {{ scrollbar-track-color: #{documentBackground.Color.ToString().Substring(3)} }} body {{ scrollbar-arrow-color: #{textForeground.Color.ToString().Substring(3)} }} .te-ww-container {{ background-color: #{overlayBackground.Color.ToString().Substring(3)} !important; }} h1 {{ color: #{textForeground.Color.ToString().Substring(3)} }} h2 {{ color: #{textForeground.Color.ToString().Substring(3)} }} h3 {{ color: #{textForeground.Color.ToString().Substring(3)} }} p {{ color: #{textForeground.Color.ToString().Substring(3)} }} li {{ color: #{textForeground.Color.ToString().Substring(3)} }} th {{ color: #{textForeground.Color.ToString().Substring(3)} }} td {{ color: #{textForeground.Color.ToString().Substring(3)} }} legend {{ color: #{textForeground.Color.ToString().Substring(3)} }} .jsgrid-header-row>.jsgrid-header-cell {{ background: #{dataGridColumnHeaderBackground.Color.ToString().Substring(3)} !important; color: #{textForeground.Color.ToString().Substring(3)} }} .jsgrid-row > .jsgrid-cell {{ background: #{dataGridBackground.Color.ToString().Substring(3)} !important; }} .jsgrid-alt-row > .jsgrid-cell {{ background: #{dataGridBackground.Color.ToString().Substring(3)} !important; }} tr.jsgrid-selected-row > .jsgrid-cell {{ background-color: #{dataGridSelectedBackground.Color.ToString().Substring(3)} !important; }} ';document.head.appendChild(sheet);history.pushState(null, null, document.URL);window.addEventListener('popstate', function() {{history.pushState(null, null, document.URL);}});";
            this.ticketManagementViewer.WebView.EvalScript(javaScript, true);
        }

        private void WebView_NeedCredentials(object sender, NeedCredentialsEventArgs e)
        {
            CredentialManager.AnswerChallenge(e, (this.DataContext as TicketManagementViewModel)?.Url);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if(this.ticketManagementViewer.WebView.Url == System.String.Empty)
            {
                TicketManagementViewModel viewModel = (TicketManagementViewModel)this.DataContext;
                this.ticketManagementViewer.WebView.Url = viewModel.Url;
            }
            else
            {
                // The page is already loaded, so only the current theme is reapplied; each call
                // adds another style element whose rules follow the earlier ones.
                this.UpdateTheme();
            }
        }

        #endregion
    }
}
