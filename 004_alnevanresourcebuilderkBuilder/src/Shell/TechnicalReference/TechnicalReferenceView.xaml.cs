/*
 * Code-behind for the technical reference page. The embedded browser stays hidden behind a busy
 * indicator until a page finishes loading. Credential challenges are answered through
 * CredentialManager using the view model's Url, and the view navigates to that Url when the
 * control first loads.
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
using Result = EO.WebBrowser.Result;

namespace alnevan.resourcebuilder.kBuilder.Shell.TechnicalReference
{
    public partial class TechnicalReferenceView : System.Windows.Controls.UserControl
    {

        #region Constructors

        public TechnicalReferenceView()
        {
            this.InitializeComponent();
            // Hidden rather than collapsed, so the viewer keeps its layout space while the busy
            // overlay shows; WebView_LoadCompleted makes it visible.
            this.technicalReferenceViewer.Visibility = System.Windows.Visibility.Hidden;
            this.Loaded += this.OnLoaded;
            this.technicalReferenceViewer.WebView.NeedCredentials += this.WebView_NeedCredentials;
            this.technicalReferenceViewer.WebView.LoadCompleted += this.WebView_LoadCompleted;
        }

        #endregion

        #region Event Handling

        private void WebView_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            this.technicalReferenceViewer.Visibility = System.Windows.Visibility.Visible;
            this.busyProgress.IsActive = false;
            this.busy.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Answers authentication challenges from the reference host with the stored username and
        /// the unprotected stored password. Challenges from other hosts are cancelled.
        /// </summary>
        private void WebView_NeedCredentials(object sender, NeedCredentialsEventArgs e)
        {
            CredentialManager.AnswerChallenge(e, (this.DataContext as TechnicalReferenceViewModel)?.Url);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-attached; navigating only while the
            // WebView has no URL keeps the current page instead of reloading it.
            if (this.technicalReferenceViewer.WebView.Url == System.String.Empty)
            {
                // Direct cast, so a DataContext of any other type throws here.
                TechnicalReferenceViewModel viewModel = (TechnicalReferenceViewModel)this.DataContext;
                this.technicalReferenceViewer.WebView.Url = viewModel.Url;
            }
        }

        #endregion
    }
}
