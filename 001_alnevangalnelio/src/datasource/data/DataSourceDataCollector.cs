/*
 * Collects the pages of one data source request into a single record holder. Each page goes
 * through AddDataSourceResult, which counts results and records and, on the first page only, picks
 * the holder. It keeps records in memory or in a file, based on the total page count and the size
 * of that first page. Each later page is appended to the same holder. The constructor that takes
 * records builds a finished in-memory JSON holder at once.
 */
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.kpi.domain.apps.activities;
using alnevan.galnelio.reporting;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.datasource.data
{
    public class DataSourceDataCollector
    {
        /// <summary>
        /// Above this many pages the records are buffered in a file instead of in memory.
        /// </summary>
        private const int TotalPagesThreshold = 50;
        /// <summary>
        /// Limit in megabytes for the estimated total size, which is the first page's serialized
        /// size times the page count.
        /// </summary>
        private const int MaxMBSizeThreshold = 50;

        private string _tempDirectoryPath;

        public string DataSourceKey { get; }
        public string RequestKey { get; }
        public int ResultsAdded { get; private set; }

        public int PageSize { get; private set; }
        public int TotalPages { get; private set; }

        public int TotalRecordsLoaded { get; private set; }

        public ReportDataSourceType DataSourceType { get; private set; }
        public IDataSourceDataHolder DataSourceData { get; private set; }

        public DataSourceDataCollector(ReportDataSourceType dataSourceType, string dataSourceKey, string requestKey, int pageSize, string tempDirectoryPath)
        {
            DataSourceKey = dataSourceKey;
            RequestKey = requestKey;
            PageSize = pageSize;
            _tempDirectoryPath = tempDirectoryPath;
            DataSourceType = dataSourceType;
        }

        /// <summary>
        /// Without an explicit type the collector treats the source as JSON.
        /// </summary>
        public DataSourceDataCollector(string dataSourceKey, string requestKey, int pageSize, string tempDirectoryPath) : this(ReportDataSourceType.JSON, dataSourceKey, requestKey, pageSize, tempDirectoryPath)
        {
        }

        public DataSourceDataCollector(string dataSourceKey, string requestKey, int pageSize, FetchRecord[] records, string tempDirectoryPath) : this(ReportDataSourceType.JSON, dataSourceKey, requestKey, pageSize, tempDirectoryPath)
        {
            // Records are added and Finish is called here, so this holder is complete as soon as
            // the constructor returns.
            this.DataSourceData = new MemoryDataSourceData(ReportDataSourceType.JSON, false);
            this.DataSourceData.AddRecords(records);
            this.DataSourceData.Finish();
        }

        public void AddDataSourceResult(FetchResult result, bool includeMediaImages = false)
        {
            // Only the first result sets TotalPages, and this must happen before
            // createDataSourceData, which bases its choice on it.
            if (ResultsAdded == 0)
            {
                TotalPages = result.totalPages;
            }
            ResultsAdded++;
            this.TotalRecordsLoaded += result.records.Length;
            // The holder is created on the first call only; later calls reuse it, so AddRecords
            // always has a target.
            this.createDataSourceData(result, includeMediaImages);
            this.DataSourceData.AddRecords(result.records);  
        }

        private void createDataSourceData(FetchResult result, bool includeMediaImages)
        {
            // No need to set DataSourceData if already set
            if (this.DataSourceData != null)
                return;

            // If we have a multi-page result, we have to buffer the records since we don't have a complete result for any single
            // page.  In that case, if we have more than 50 pages, just use the file data source data
            // If it's ObjectBase or Page Level, we don't need the memory data source to buffer the pages

            if (DataSourceType == ReportDataSourceType.ObjectBased || TotalPages == 1 || (result.records?.Length ?? 0) == 0 )
            {
                // Object-based sources, single-page results and empty first pages stay in memory.
                // Only this branch passes includeMediaImages through.
                DataSourceData = new MemoryDataSourceData(DataSourceType, includeMediaImages);
            }
            else if (TotalPages > TotalPagesThreshold)
            {
                // For example, 51 pages goes to a file whatever the page size.
                DataSourceData = new FileDataSourceData(_tempDirectoryPath);
            }
            else if (DataSourceDataHelper.SizeInMBs(JArray.FromObject(result.records).ToString()) * TotalPages > MaxMBSizeThreshold)
            {
                // Example: a first page of 2 MB over 30 pages estimates 60 MB, above 50, so a file
                // is used; 1 MB over 30 pages estimates 30 MB and stays in memory.
                DataSourceData = new FileDataSourceData(_tempDirectoryPath);
            }
            else
            {
                // Multi-page results under both limits are buffered in memory, without media
                // images.
                DataSourceData = new MemoryDataSourceData(DataSourceType, false);
            }
        }
    }
}
