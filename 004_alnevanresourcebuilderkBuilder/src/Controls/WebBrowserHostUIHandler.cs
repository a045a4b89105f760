using System.Windows.Controls;
using System.Windows.Navigation;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// The host's say over the pages a WebBrowser shows: with IsWebBrowserContextMenuEnabled false,
/// every page the browser loads from then on opens no context menu.
/// </summary>
public class WebBrowserHostUIHandler
{
    private readonly WebBrowser _browser;

    public bool IsWebBrowserContextMenuEnabled { get; set; } = true;

    public WebBrowserHostUIHandler(WebBrowser browser)
    {
        _browser = browser;
        _browser.LoadCompleted += onLoadCompleted;
    }

    private void onLoadCompleted(object sender, NavigationEventArgs e)
    {
        if (!IsWebBrowserContextMenuEnabled)
        {
            _browser.InvokeScript("eval", "document.oncontextmenu = function () { return false; };");
        }
    }
}
