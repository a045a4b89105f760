/*
 * Declares a disposable holder for one named report data source that takes arrays of fetched
 * records, keeps image objects grouped by a long file id, and gives its data back as a string, in
 * a chosen format, or as a URI.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.reporting;

namespace alnevan.galnelio.datasource.data
{
    public interface IDataSourceDataHolder : IDisposable
    {
        string Name { get; set; }

        ReportDataSourceType DataSourceType { get; set; }

        bool IsUriBased { get; }
        IDictionary<long, List<ExpandoObject>> ImageObjectsByFileId { get; }

        IEnumerable<long> ImageIds { get; }

        void AddRecords(FetchRecord[] records);

        void Finish();

        Uri GetDataUri();

        string GetData();

        string GetData(DataSourceDataFormat format);
    }
}
