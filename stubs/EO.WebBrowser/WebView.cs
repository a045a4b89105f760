// Stand-in for EO.WebBrowser's WebView: only the members kBuilder calls. No page is rendered and
// no script runs: the view keeps the address or markup it is given and reports each load as done.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace EO.WebBrowser
{
    public class WebView : FrameworkElement
    {
        private string _url = string.Empty;

        public event EventHandler<LoadCompletedEventArgs> LoadCompleted;

        public event EventHandler<NeedCredentialsEventArgs> NeedCredentials;

        public string Url
        {
            get => _url;
            set
            {
                _url = value ?? string.Empty;
                Html = null;
                OnLoadCompleted(_url);
            }
        }

        public string Html { get; private set; }

        public Task LoadHtmlAsync(string html, string baseUrl, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            _url = baseUrl ?? string.Empty;
            Html = html;
            OnLoadCompleted(_url);
            return Task.CompletedTask;
        }

        public object EvalScript(string script, bool waitForResult)
        {
            return null;
        }

        private void OnLoadCompleted(string url)
        {
            LoadCompleted?.Invoke(this, new LoadCompletedEventArgs(url));
        }
    }
}
