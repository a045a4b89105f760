// Stand-in for DevExpress.XtraPrinting: only the members alnevan.reporting.devexpress calls (printing system
// events, pages of a built document, export options, the streaming PDF exporter).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    public class PrintDocumentEventArgs : EventArgs
    {
    }

    public class PrintProgressEventArgs : EventArgs
    {
        public int PageIndex { get; }

        public PrintProgressEventArgs(int pageIndex)
        {
            PageIndex = pageIndex;
        }
    }

    /// <summary>The print events of a report; no printer is driven here, so they are never raised.</summary>
    public class PrintingSystem
    {
        public event EventHandler<PrintDocumentEventArgs> StartPrint;

        public event EventHandler EndPrint;

        public event EventHandler<PrintProgressEventArgs> PrintProgress;
    }

    /// <summary>One page of a built document: the bands printed on it with their lines of text.</summary>
    public class Page
    {
        public List<PrintedBand> Bands { get; set; } = new List<PrintedBand>();
    }

    public class PrintedBand
    {
        /// <summary>False for page headers and footers.</summary>
        public bool IsContent { get; set; } = true;

        public List<string[]> Lines { get; set; } = new List<string[]>();
    }

    public class PageList : ReadOnlyCollection<Page>
    {
        public PageList()
            : base(new List<Page>())
        {
        }

        internal void Reset(IEnumerable<Page> pages)
        {
            Items.Clear();
            foreach (var page in pages)
            {
                Items.Add(page);
            }
        }
    }

    public class CsvExportOptions
    {
        /// <summary>True exports every band; false leaves page headers and footers out.</summary>
        public static bool FollowReportLayout { get; set; } = true;

        public bool SkipEmptyColumns { get; set; }
    }

    public class TextExportOptions
    {
    }

    public class XlsxExportOptions
    {
    }

    public enum PdfACompatibility
    {
        None,
        PdfA1b
    }

    public enum PdfUACompatibility
    {
        None,
        PdfUA1
    }

    public class PdfDocumentOptions
    {
        public string Application { get; set; }

        public string Title { get; set; }
    }

    public class PdfExportOptions
    {
        public PdfACompatibility PdfACompatibility { get; set; }

        public PdfUACompatibility PdfUACompatibility { get; set; }

        public PdfDocumentOptions DocumentOptions { get; } = new PdfDocumentOptions();
    }

    /// <summary>Builds the report's document and exports it as XtraReport.ExportToPdfAsync does.</summary>
    public class PdfStreamingExporter
    {
        private readonly XtraReport _report;

        public PdfStreamingExporter(XtraReport report, bool useFileDocumentStorage)
        {
            _report = report;
        }

        public Task ExportAsync(Stream stream, PdfExportOptions options, CancellationToken token = default)
        {
            return Exporters.WriteTextAsync(ReportDocument.Build(_report), stream, token);
        }
    }
}
