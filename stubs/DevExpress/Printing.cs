// Stand-in for DevExpress.XtraPrinting: only the members alnevan.reporting.devexpress calls (printing system
// events, pages of a built document, export options, the streaming PDF exporter).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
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

    public delegate void PrintDocumentEventHandler(object sender, PrintDocumentEventArgs e);

    public class PrintProgressEventArgs : EventArgs
    {
        public int PageIndex { get; }

        public PrintProgressEventArgs(int pageIndex)
        {
            PageIndex = pageIndex;
        }
    }

    public delegate void PrintProgressEventHandler(object sender, PrintProgressEventArgs e);

    /// <summary>Raises the print events of a report; no printer is driven here, so they are never raised.</summary>
    public class PrintingSystem
    {
        public event PrintDocumentEventHandler StartPrint;

        public event EventHandler EndPrint;

        public event PrintProgressEventHandler PrintProgress;
    }

    /// <summary>One page of a built document: the bands printed on it with their lines of text.</summary>
    public class Page
    {
        public int Index { get; set; }

        public List<PrintedBand> Bands { get; set; } = new List<PrintedBand>();
    }

    public class PrintedBand
    {
        /// <summary>The band's type name, e.g. DetailBand or PageHeaderBand.</summary>
        public string Kind { get; set; }

        /// <summary>False for page headers and footers and for group headers printed again on a new page.</summary>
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
        /// <summary>True exports every band as printed on each page; false exports the content once, without page headers and footers.</summary>
        public static bool FollowReportLayout { get; set; } = true;

        public string Separator { get; set; } = ",";

        public bool SkipEmptyColumns { get; set; }

        public bool SkipEmptyRows { get; set; } = true;
    }

    public class TextExportOptions
    {
        public string Separator { get; set; } = "\t";
    }

    public class XlsxExportOptions
    {
        public string SheetName { get; set; } = "Sheet1";
    }

    public enum PdfACompatibility
    {
        None,
        PdfA1b,
        PdfA2b,
        PdfA3b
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

        public string Author { get; set; }
    }

    public class PdfExportOptions
    {
        public PdfACompatibility PdfACompatibility { get; set; }

        public PdfUACompatibility PdfUACompatibility { get; set; }

        public PdfDocumentOptions DocumentOptions { get; } = new PdfDocumentOptions();
    }

    /// <summary>Builds the report's document and writes it to PDF page by page.</summary>
    public class PdfStreamingExporter
    {
        private readonly XtraReport _report;

        public bool UseFileDocumentStorage { get; }

        public PdfStreamingExporter(XtraReport report, bool useFileDocumentStorage)
        {
            _report = report;
            UseFileDocumentStorage = useFileDocumentStorage;
        }

        public Task ExportAsync(Stream stream, PdfExportOptions options, CancellationToken token = default)
        {
            return Exporters.WritePdfAsync(ReportDocument.Build(_report), new SizeF(_report.PageWidth, _report.PageHeight), stream, options, token);
        }
    }
}
