/*
 * Contract for a generated report that holds one or more data holders, builds its document
 * asynchronously, and exports either the rendered report or its data to a stream in a chosen
 * ResourceFormat. It also saves source JSON, switches text selection, shows text search, and
 * registers and unregisters print event handlers. It extends IDisposable, so whoever creates a
 * report should dispose of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.datasource.data;

namespace alnevan.galnelio.reporting
{
    public interface IReport : IDisposable
    {
        IDataSourceDataHolder DataHolder { get; }
        IEnumerable<IDataSourceDataHolder> DataHolders { get; }
        bool EnableCsvDataDownload { get; set; }
        string Title { get; set; }
        int PagesCount { get; }
        long FileSize { get; set; }

        Task CreateDocumentAsync();

        [Obsolete("This has been deprecated. Use ExportReportAsyc or ExportDataAsync instead.")]
        Task ExportAsync(ResourceFormat resourceFormat, Stream stream, CancellationToken token = default);

        Task ExportReportAsync(ResourceFormat resourceFormat, Stream stream, bool isLogReport, CancellationToken token = default);
        /// <summary>
        /// Unlike ExportReportAsync, this method takes no CancellationToken.
        /// </summary>
        Task ExportDataAsync(ResourceFormat resourceFormat, Stream stream, bool isLogReport);

        void SaveSourceJson(Stream stream);
        void SetTextSelection(bool isTextSelect);
        void ShowTextSearch();

        void RegisterPrintEventsHandler(IPrintEventsHandler printEventsHandler);

        void UnregisterFromPrintingProgressEvent(IPrintEventsHandler printEventsHandler);
    }
}
