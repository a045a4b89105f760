/*
 * One search hit: matched text, page index and the selection covering it, where text and selection
 * must be non-null.
 */
using System;

namespace alnevan.galnelio.pdf.text
{
    public class TextSearchResult
    {
        public string Text { get; set; }
        public int PageIndex { get; set; }
        public TextSelection Selection { get; set; }

        public TextSearchResult(string text, int pageIndex, TextSelection selection)
        {
            Text = text ?? throw new ArgumentNullException(nameof(text));
            PageIndex = pageIndex;
            Selection = selection ?? throw new ArgumentNullException(nameof(selection));
        }
    }
}
