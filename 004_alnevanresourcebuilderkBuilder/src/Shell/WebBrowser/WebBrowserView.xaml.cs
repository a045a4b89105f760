/*
 * Code-behind for a general web browser document whose source is either a URL or an HTML string
 * from WebBrowserViewModel. It subscribes to the view model's PropertyChanged on Loaded and
 * unsubscribes on Unloaded, so repeated attach cycles do not stack handlers. A change to Url or
 * Content brings back the busy indicator and calls LoadContent. WebView_LoadCompleted hides the
 * indicator again once the browser finishes a load.
 */
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using EO.Internal;
using EO.WebBrowser;
using EO.Wpf;
using Gemini.Framework.Themes;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Settings;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Result = EO.WebBrowser.Result;

namespace alnevan.resourcebuilder.kBuilder.Shell.WebBrowser
{
    public partial class WebBrowserView : System.Windows.Controls.UserControl
    {
        #region Fields

        private IThemeManager _themeManager;
        /// <summary>
        /// Set true when a load completes and false when the view model's Url or Content changes.
        /// </summary>
        private bool _isLoaded;

        #endregion

        #region Constructors

        public WebBrowserView()
        {
            this.InitializeComponent();
            this.webBrowserViewer.Visibility= System.Windows.Visibility.Hidden;
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
            this.webBrowserViewer.WebView.NeedCredentials += this.WebView_NeedCredentials;
            this.webBrowserViewer.WebView.LoadCompleted += this.WebView_LoadCompleted;

            this._themeManager = IoC.Get<IThemeManager>();
        }

        #endregion

        #region Event Handling

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            WebBrowserViewModel viewModel = this.GetViewModel<WebBrowserViewModel>();
            viewModel.PropertyChanged -= this.WebBrowser_PropertyChanged;
        }

        private void WebView_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            this._isLoaded = true;
            this.webBrowserViewer.Visibility = System.Windows.Visibility.Visible;
            this.busyProgress.IsActive = false;
            this.busy.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Answers authentication challenges from the host of the view model's URL with the stored
        /// username and the unprotected stored password. Challenges from other hosts are cancelled.
        /// </summary>
        private void WebView_NeedCredentials(object sender, NeedCredentialsEventArgs e)
        {
            CredentialManager.AnswerChallenge(e, (this.DataContext as WebBrowserViewModel)?.Url);
        }

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            WebBrowserViewModel viewModel = this.GetViewModel<WebBrowserViewModel>();
            // Paired with the removal in OnUnloaded, because Loaded can fire more than once.
            viewModel.PropertyChanged += this.WebBrowser_PropertyChanged;

            await this.LoadContent();
        }

        private async void WebBrowser_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored.
            if (e.PropertyName == nameof(WebBrowserViewModel.Url) || e.PropertyName == nameof(WebBrowserViewModel.Content))
            {
                this._isLoaded = false;
                this.webBrowserViewer.Visibility = System.Windows.Visibility.Hidden;
                this.busyProgress.IsActive = true;
                this.busy.Visibility = System.Windows.Visibility.Visible;

                await LoadContent();
            }
        }

        private async Task LoadContent()
        {
            // Loads only while the WebView has no URL yet; once a page has been navigated to, this
            // method does nothing.
            if(this.webBrowserViewer.WebView.Url == System.String.Empty)
            {
                WebBrowserViewModel viewModel = (WebBrowserViewModel)this.DataContext;

                // Url takes precedence: Content is loaded only when Url is null, and when both are
                // null nothing is loaded.
                if (viewModel.Url != null)
                {
                    this.webBrowserViewer.WebView.Url = viewModel.Url;
                }
                else if (viewModel.Content != null)
                {
                    try
                    {
                        // Any exception from loading the HTML string is swallowed by the empty
                        // catch.
                        await this.webBrowserViewer.WebView.LoadHtmlAsync(viewModel.Content, null, CancellationToken.None);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion
    }
}
