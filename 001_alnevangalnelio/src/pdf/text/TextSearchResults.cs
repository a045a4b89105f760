/*
 * Keeps an ordered list of search hits and a cursor into it for stepping forward and back. The
 * cursor starts at 0 and only GetNextResult and GetPreviousResult move it. Both stop at the ends
 * and return null rather than wrapping around.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.pdf.text
{
    public class TextSearchResults
    {
        public List<TextSearchResult> Results { get; }
        private int _resultIndex;
        public int ResultIndex { get => _resultIndex; }
        /// <summary>
        /// Guards against a cursor past the end: with 0 results and cursor 0, Count &lt;= 0 holds,
        /// so this returns null instead of throwing.
        /// </summary>
        public TextSearchResult CurrentResult
        {
            get
            {
                if (Results.Count <= _resultIndex)
                    return null;

                return Results[ResultIndex];
            }
        }
        public int TotalResults { get => Results.Count; }

        public TextSearchResult this[int index]
        {
            get => Results[index];
        }

        public TextSearchResults()
        {
            Results = new List<TextSearchResult>();
            _resultIndex = 0;
        }

        public TextSearchResults(List<TextSearchResult> results)
        {
            Results = new List<TextSearchResult>();
            AddResults(results);
            _resultIndex = 0;
        }

        /// <summary>
        /// With 3 results the cursor can reach index 2; another call at 2 returns null and leaves
        /// the cursor there.
        /// </summary>
        public TextSearchResult GetNextResult()
        {
            if (ResultIndex < Results.Count - 1)
            {
                _resultIndex++;
                return Results[ResultIndex];
            }

            return null;
        }

        /// <summary>
        /// At index 0 this returns null and the cursor stays put.
        /// </summary>
        public TextSearchResult GetPreviousResult()
        {
            if (ResultIndex > 0)
            {
                _resultIndex--;
                return CurrentResult;
            }

            return null;
        }

        public void AddResult(TextSearchResult result)
        {
            Results.Add(result);
        }

        public void AddResults(List<TextSearchResult> results)
        {
            Results.AddRange(results);
        }

        /// <summary>
        /// Accepts any sequence; a List argument binds to the public overload instead.
        /// </summary>
        internal void AddResults(IEnumerable<TextSearchResult> results)
        {
            Results.AddRange(results);
        }

        public void ClearResults()
        {
            Results.Clear();
        }

        /// <summary>
        /// Scans from the start of the list, whatever the cursor position, for the first hit whose
        /// PageIndex equals the given number. Returns that hit's list index, or -1 if none matches.
        /// </summary>
        public int NextSearchResult(int pageNumber)
        {
            var match = Results.Select((result, index) => new { result, index }).FirstOrDefault(ir => ir.result.PageIndex == pageNumber);
            return match?.index ?? -1;
        }
    }
}
