/*
 * Wraps a DevExpress report, a separate CSV report and the data holders behind them, builds the
 * printable document and exports it in several formats. CreateDocumentAsync decides whether pages
 * live in a cached report source, backed by a temp file or by memory, or in the report itself.
 * That choice is held in _cachedReportSource, which PagesCount, DocumentSource and exportPdfAsync
 * all read, so they reflect it only after document creation has run. Print events from the
 * report's printing system are relayed to registered handlers, and Dispose releases the reports,
 * the cache and the data holders.
 */
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting.Caching;
using DevExpress.XtraReports.UI;
using alnevan.galnelio.common;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.reporting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraPrinting;

namespace alnevan.reporting.devexpress
{
	public class Report : IReport, IDisposable
	{		
		public string Title { get; set; }
		public DocumentPreviewControl DocumentPreviewControl { get; set; }
		/// <summary>
		/// Pages come from the cached source when one exists, otherwise from the report; a null at
		/// any step yields 0.
		/// </summary>
		public int PagesCount 
		{ 
			get
			{
				if (_cachedReportSource != null)
				{
					return _cachedReportSource.Pages?.Count ?? 0;
				}
				return XtraReport?.Pages?.Count ?? 0;
			}
		}
		
		public XtraReport XtraReport { get; }
		/// <summary>
		/// Hands the preview whichever object actually holds the generated pages.
		/// </summary>
		public object DocumentSource =>
			_cachedReportSource ?? (object)XtraReport;
		public IDataSourceDataHolder DataHolder => DataHolders.FirstOrDefault();
		public IEnumerable<IDataSourceDataHolder> DataHolders { get; }
		public XtraReport CsvXtraReport { get; }
		public bool EnableCsvDataDownload { get; set; }
		public long FileSize { get; set; }

		/// <summary>
		/// Data larger than this many megabytes moves document creation to a memory-cached source;
		/// the test is a strict greater-than.
		/// </summary>
		private const int MemoryCacheThresholdInMBs = 5;
		private const string _reportAppName = "Alnevan";

		private CachedReportSource _cachedReportSource;
		private string _tempDirectoryPath;
		private bool disposedValue;

		/// <summary>
		/// Listeners for print start, end and progress; RegisterPrintEventsHandler keeps duplicates
		/// out of this list.
		/// </summary>
		private List<IPrintEventsHandler> _printEventsHandleres = new List<IPrintEventsHandler>();

		public Report(XtraReport report, XtraReport csvReport, IEnumerable<IDataSourceDataHolder> dataHolders,
			string tempDirectoryPath)
		{
			XtraReport = report;
			CsvXtraReport = csvReport;
			DataHolders = dataHolders;
			// The relay methods read the handler list each time an event fires, so handlers
			// registered after construction still receive events.
			XtraReport.PrintingSystem.StartPrint += printStartEvent;
			XtraReport.PrintingSystem.EndPrint += printEndEvent;
			XtraReport.PrintingSystem.PrintProgress += printProgressEvent;
			_tempDirectoryPath = tempDirectoryPath;
		}

		public async Task CreateDocumentAsync()
		{
			var dataSourceDataHolder = DataHolders.FirstOrDefault();
			// File-backed data gets a cache file in the temp directory, and the GUID in its name
			// gives each report its own file.
			if (dataSourceDataHolder is FileDataSourceData)
			{
				var fileServer = new FileDocumentStorage(
					Path.Combine(this._tempDirectoryPath,
						$"CachedReportSource_{Guid.NewGuid()}.temp"));
				_cachedReportSource = new CachedReportSource(XtraReport, fileServer);
				await _cachedReportSource.CreateDocumentAsync();
				return;
			}

			// Example: 6 MB of data is over the limit of 5, so pages go to a memory-cached source;
			// 3 MB, or exactly 5, creates the document directly in the report.
			var memoryStorage = dataSourceDataHolder.GetData().SizeInMBs() > MemoryCacheThresholdInMBs;
			if (memoryStorage)
			{
				var memoryServer = new MemoryDocumentStorage();
				_cachedReportSource = new CachedReportSource(XtraReport, memoryServer);
				await _cachedReportSource.CreateDocumentAsync();
			}
			else
			{
				await XtraReport.CreateDocumentAsync(default(CancellationToken));
			}
		}

		/// <summary>
		/// Treats every export as a log report, so a CSV request goes to CsvXtraReport with the log
		/// options.
		/// </summary>
		[Obsolete("This has been deprecated. Use ExportReportAsyc or ExportDataAsync instead.")]
		public async Task ExportAsync(ResourceFormat resourceFormat, Stream stream,
			CancellationToken token = default(CancellationToken))
		{
			await ExportReportAsync(resourceFormat, stream, true, token);
		}

		public async Task ExportReportAsync(ResourceFormat resourceFormat, Stream stream, bool isLogReport, CancellationToken token = default(CancellationToken))
		{
			switch (resourceFormat)
			{
				case ResourceFormat.Pdf:

					await exportPdfAsync(stream, token);
					break;
				case ResourceFormat.Csv:
					// Log reports export the separate CSV report with empty columns skipped,
					// instead of following the report layout.
					if (isLogReport) // Export with custom options for logs reports
					{
						// This is a static setting shared by every report in the process, so the
						// report export below sets it back.
						CsvExportOptions.FollowReportLayout = false;
						var csvOptions = new CsvExportOptions()
						{
							SkipEmptyColumns = true
						};
						await CsvXtraReport?.ExportToCsvAsync(stream, csvOptions, token);
					}
					else
					{
						CsvExportOptions.FollowReportLayout = true;
						await XtraReport?.ExportToCsvAsync(stream, null, token);
					}

					break;

				case ResourceFormat.Xlsx:
					await XtraReport?.ExportToXlsxAsync(stream, null, token);
					break;
				case ResourceFormat.Txt:
					await XtraReport?.ExportToTextAsync(stream, null, token);
					break;

				// Any format other than Pdf, Csv, Xlsx and Txt is rejected here.
				default:
					throw new NotImplementedException($@"Not implemented resource format {resourceFormat}");
			}
		}

		public async Task ExportDataAsync(ResourceFormat resourceFormat, Stream stream, bool isLogReport)
		{
			// Every request gets the holder's JSON; 001's DataSourceDataFormat has one Json member for the
			// formatted and the raw form.
			DataSourceDataFormat dataSourceDataFormat = DataSourceDataFormat.Json;

			// Disposing the writer also closes the caller's stream, so that stream can't be used
			// after this method returns.
			using var streamWriter = new StreamWriter(stream);
			{
				// Every branch selects the same format, so the requested resourceFormat does not
				// change what is written.
				switch (resourceFormat)
				{
					case ResourceFormat.SourceData:
					case ResourceFormat.Csv:
						dataSourceDataFormat = DataSourceDataFormat.Json;
						break;
					case ResourceFormat.Json:
						dataSourceDataFormat = DataSourceDataFormat.Json;
						break;
					default:
						dataSourceDataFormat = DataSourceDataFormat.Json;
						break;
				}

				await streamWriter.WriteAsync(DataHolder.GetData(dataSourceDataFormat));
			}
		}

		/// <summary>
		/// Writes the raw source data to the stream: a byte copy of the backing file when the
		/// holder is URI-based, otherwise the holder's text.
		/// </summary>
		public void SaveSourceJson(Stream stream)
		{
			if (DataHolder.IsUriBased)
			{
				// The file is opened through the URI's local path, so the URI must point to a
				// local file.
				using var streamReader = new FileStream(DataHolder.GetDataUri().LocalPath, FileMode.Open);
				streamReader.CopyTo(stream);
				return;
			}

			// As in ExportDataAsync, disposing the writer closes the target stream.
			using var streamWriter = new StreamWriter(stream);
			streamWriter.Write(DataHolder.GetData());
		}

		/// <summary>
		/// Adding the same handler twice has no effect, so it is notified only once per event.
		/// </summary>
		public void RegisterPrintEventsHandler(IPrintEventsHandler printEventsHandler)
		{
			if (!_printEventsHandleres.Contains(printEventsHandler))
			{
				_printEventsHandleres.Add(printEventsHandler);
			}
		}

		public void UnregisterFromPrintingProgressEvent(IPrintEventsHandler printEventsHandler)
		{
			_printEventsHandleres.Remove(printEventsHandler);
		}

		/// <summary>
		/// Runs only when the preview offers a cursor-mode command that can execute right now;
		/// DocumentPreviewControl must already be assigned.
		/// </summary>
		public void SetTextSelection(bool isTextSelect)
		{
			if (DocumentPreviewControl.SetCursorModeCommand?.CanExecute(null) ?? false)
			{
				DocumentPreviewControl.SetCursorModeCommand?.Execute(isTextSelect
					? CursorModeType.TextSelection
					: CursorModeType.Pointer);
			}
			
		}

		public void ShowTextSearch()
		{
			if (DocumentPreviewControl.ShowFindTextCommand?.CanExecute(null) ?? false)
			{
				DocumentPreviewControl.ShowFindTextCommand?.Execute(true);
			}
		}



		#region Private

		/// <summary>
		/// Produces PDF/A-1b and PDF/UA-1 output whose document metadata carries the application
		/// name and Title.
		/// </summary>
		private async Task exportPdfAsync(Stream stream, CancellationToken token)
		{
			PdfExportOptions exportOptions = new PdfExportOptions()
			{
				PdfACompatibility = PdfACompatibility.PdfA1b,
				PdfUACompatibility = PdfUACompatibility.PdfUA1
			};
			exportOptions.DocumentOptions.Application = _reportAppName;
			exportOptions.DocumentOptions.Title = Title;
			
			// When document creation made a cached source, the PDF goes through the streaming
			// exporter instead of the report's own export.
			if (_cachedReportSource != null)
			{
				var streamingPdfExporter = new PdfStreamingExporter(XtraReport, true);
				await streamingPdfExporter.ExportAsync(stream, exportOptions, token);
			}
			else
			{
				await XtraReport?.ExportToPdfAsync(stream, exportOptions, token);
			}
		}

		/// <summary>
		/// Each relay calls the handlers in registration order, and the progress relay passes on
		/// the page index reported by the printing system.
		/// </summary>
		private void printStartEvent(object sender, PrintDocumentEventArgs e)
		{
			foreach (var handler in _printEventsHandleres)
			{
				handler.PrintStart();
			}
		}
		private void printEndEvent(object sender, EventArgs e)
		{
			foreach (var handler in _printEventsHandleres)
			{
				handler.PrintEnd();
			}
		}
		private void printProgressEvent(object sender, PrintProgressEventArgs e)
		{
			foreach (var handler in _printEventsHandleres)
			{
				handler.PrintProgress(e.PageIndex);
			}
		}

		#endregion


		#region IDisposable Support

		/// <summary>
		/// Disposes the data holders too, so after disposal this instance owns none of them.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The flag turns later calls into no-ops, so nothing is disposed twice.
			if (!disposedValue)
			{
				if (disposing)
				{
					// The cache is released before the report it was built from.
					_cachedReportSource?.Dispose();
					XtraReport?.Dispose();
					CsvXtraReport?.Dispose();
					if (DataHolders != null)
					{
						foreach (var dataHolder in DataHolders)
						{
							dataHolder.Dispose();
						}
					}
				}

				disposedValue = true;
			}
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
