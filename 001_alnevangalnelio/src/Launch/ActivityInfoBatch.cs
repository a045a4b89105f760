/*
 * Holds one page of activity records and derives the page count and last-page state from the page
 * size, page index and total count.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.launch
{
    public class ActivityInfoBatch
    {
// ReSharper disable InconsistentNaming
        private int _TotalRecordsCount;
// ReSharper restore InconsistentNaming
        public List<ActivityInfo> Records { get; set; }
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalRecordsCount
        {
            get => _TotalRecordsCount;
            set => _TotalRecordsCount = value;
        }

        /// <summary>
        /// Rounds up, so 45 records at 20 per page give 3 pages; a zero or negative size yields 0
        /// instead of dividing by zero.
        /// </summary>
        public int TotalPages => PageSize <= 0 ? 0 : (int)Math.Ceiling((decimal)TotalRecordsCount / PageSize);

        /// <summary>
        /// PageIndex counts from zero here, so index 2 of 3 pages is last; with 0 pages any
        /// non-negative index counts as last.
        /// </summary>
        public bool IsLastPage => PageIndex + 1 >= TotalPages;

        public bool IsPagingSupported => true;
    }
}
