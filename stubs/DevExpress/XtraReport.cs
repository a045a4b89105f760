// Stand-in for DevExpress.XtraReports.UI.XtraReport: only the members alnevan.reporting.devexpress and kBuilder
// call. It holds the bands, parameters, styles and data sources the code builds, builds a document of text
// (ReportDocument) from its data and exports that text (Exporters); it draws nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Band, IDataSourceAssignable
    {
        public XtraReport()
        {
            Bands = new XRCollection<Band>(this);
        }

        public string DisplayName { get; set; }

        public DXPaperKind PaperKind { get; set; } = DXPaperKind.Letter;

        public bool Landscape { get; set; }

        public DXMargins Margins { get; set; } = new DXMargins();

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public XRCollection<Band> Bands { get; }

        public ParameterCollection Parameters { get; } = new ParameterCollection();

        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();

        /// <summary>The data components the report keeps, whether or not a control is bound to them.</summary>
        public List<IComponent> ComponentStorage { get; } = new List<IComponent>();

        /// <summary>Serializable objects the report keeps besides its data components (ObjectStorageInfo entries).</summary>
        public List<object> ObjectStorage { get; } = new List<object>();

        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();

        /// <summary>The pages of the last document built.</summary>
        public PageList Pages { get; } = new PageList();

        /// <summary>Width of the letter paper the code sets (8.5 by 11 inches) with landscape applied, in hundredths of an inch.</summary>
        public int PageWidth => Landscape ? 1100 : 850;

        internal override IEnumerable<XRControl> Children => Bands;

        public Task CreateDocumentAsync(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            Pages.Reset(ReportDocument.Build(this));
            return Task.CompletedTask;
        }

        public void LoadLayoutFromXml(Stream stream)
        {
            LoadLayoutFromXml(stream, false);
        }

        /// <summary>Reads a layout SaveLayoutToXml wrote; object data source types load only when trusted.</summary>
        public void LoadLayoutFromXml(Stream stream, bool allowCustomTypes)
        {
            LayoutSerializer.Load(this, stream);
        }

        public void SaveLayoutToXml(Stream stream)
        {
            LayoutSerializer.Save(this, stream);
        }

        public Task ExportToCsvAsync(Stream stream, CsvExportOptions options = null, CancellationToken token = default)
        {
            return Exporters.WriteCsvAsync(documentPages(), stream, options ?? new CsvExportOptions(), token);
        }

        public Task ExportToTextAsync(Stream stream, TextExportOptions options = null, CancellationToken token = default)
        {
            return Exporters.WriteTextAsync(documentPages(), stream, token);
        }

        /// <summary>Writes the document's text: the stand-in builds no workbook.</summary>
        public Task ExportToXlsxAsync(Stream stream, XlsxExportOptions options = null, CancellationToken token = default)
        {
            return Exporters.WriteTextAsync(documentPages(), stream, token);
        }

        /// <summary>Writes the document's text: the stand-in renders no PDF.</summary>
        public Task ExportToPdfAsync(Stream stream, PdfExportOptions options = null, CancellationToken token = default)
        {
            return Exporters.WriteTextAsync(documentPages(), stream, token);
        }

        /// <summary>Exports build the document first when it has not been built.</summary>
        private IList<Page> documentPages()
        {
            if (Pages.Count == 0)
            {
                Pages.Reset(ReportDocument.Build(this));
            }
            return Pages;
        }
    }
}

namespace DevExpress.XtraReports
{
    /// <summary>A report element that takes a data source.</summary>
    public interface IDataSourceAssignable
    {
        object DataSource { get; set; }
    }
}
