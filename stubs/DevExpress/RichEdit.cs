// Stand-in for DevExpress.XtraRichEdit.RichEditDocumentServer: only the members alnevan.reporting.devexpress
// calls. Setting HtmlText keeps the document's plain text: tags dropped, line and paragraph breaks kept,
// character entities decoded.
using System.Net;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServer
    {
        private string _htmlText;

        public string HtmlText
        {
            get => _htmlText;
            set
            {
                _htmlText = value;
                var text = Regex.Replace(value ?? string.Empty, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</li>|</h\d>", "\r\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"<[^>]+>", string.Empty);
                Text = WebUtility.HtmlDecode(text).Trim();
            }
        }

        public string Text { get; set; } = string.Empty;
    }
}
