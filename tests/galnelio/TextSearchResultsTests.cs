/*
 * Checks that TextSearchResults returns null when stepping back after its list was cleared and
 * refilled with fewer results than the cursor had moved past.
 */
using System.Collections.Generic;
using alnevan.galnelio.pdf.text;
using Xunit;

namespace Program.Tests.galnelio
{
    public class TextSearchResultsTests
    {
        /// <summary>
        /// Builds a result for the word plan on the given page; only the page differs between
        /// results.
        /// </summary>
        private static TextSearchResult hit(int page) => new TextSearchResult("plan", page, new TextSelection(new TextAddress(0, 0, 0), null));

        [Fact]
        public void SteppingBackAfterTheResultsShrankBelowTheCursorGivesNoResult()
        {
            var results = new TextSearchResults(new List<TextSearchResult> { hit(0), hit(1), hit(2) });
            results.GetNextResult();
            results.GetNextResult();
            results.ClearResults();
            // Two GetNextResult calls moved the cursor forward; after clearing, only one result is
            // present, so stepping back from that position finds nothing.
            results.AddResult(hit(5));

            Assert.Null(results.GetPreviousResult());
        }
    }
}
