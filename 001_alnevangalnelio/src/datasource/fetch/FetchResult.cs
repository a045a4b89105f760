/*
 * Holds one page of fetch output, with paging figures, records, schema and image data. The error
 * constructor of the base Result builds a failed result. The page count and last-page flag are
 * computed from the record count and page size.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.datasource.schema;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.fetch
{
    public class FetchResult : Result
    {
        public string name { get; set; } = null!;
        public int pageIndex { get; set; }

        public int pageSize { get; set; }

        public int totalRecordCount { get; set; }

        public string RequestKey { get; set; } = null!;

        public EntitySchemaCollection SchemaCollection { get; set; } = null!;

        public IEnumerable<long> ImageIds { get; set; } = null!;

        public Dictionary<long, List<DataSourceImageData>> ImagesByParentId { get; set; } = null!;

        public FetchRecord[] records { get; set; } = null!;

        public int totalPages
        {
            get
            {
                // A page size of zero or less gives 0 pages, and then isLastPage is true for any
                // non-negative index.
                if (pageSize <= 0) return 0;
                // Example: 101 records at 50 per page gives 2.02, which rounds up to 3 pages.
                return (int)Math.Ceiling((decimal)totalRecordCount / pageSize);
            }
        }

        /// <summary>
        /// pageIndex is zero-based: with 3 pages, index 2 is the last page.
        /// </summary>
        public bool isLastPage => (pageIndex + 1) >= totalPages;

        public FetchResult()
        {
        }

        public bool isPagingSupported { get; set; } = true;
        public FetchResult(string errorCaption, string errorMessage) : base(errorCaption, errorMessage)
        {
        }
    }

}
