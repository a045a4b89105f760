// Stand-in for EO.Wpf's WebControl: hosts a WebView (only the members kBuilder and its markup use).
using System.Windows;
using System.Windows.Controls;
using EO.WebBrowser;

namespace EO.Wpf
{
    public class WebControl : ContentControl
    {
        public static readonly DependencyProperty WebViewProperty = DependencyProperty.Register(
            nameof(WebView), typeof(WebView), typeof(WebControl), new PropertyMetadata(null, (d, e) => ((WebControl)d).Content = e.NewValue));

        public WebView WebView
        {
            get => (WebView)GetValue(WebViewProperty);
            set => SetValue(WebViewProperty, value);
        }
    }
}
