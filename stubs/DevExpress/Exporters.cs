// Stand-in part of DevExpress reporting: writes a built document's lines of text as CSV (quoted where a cell
// needs it) or as tab-separated text. Nothing is rendered: the PDF and XLSX exports write that same text, not
// a PDF or a workbook.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.Native
{
    internal static class Exporters
    {
        /// <summary>Without FollowReportLayout the page headers and footers are left out; SkipEmptyColumns drops columns with no text.</summary>
        public static Task WriteCsvAsync(IList<Page> pages, Stream stream, CsvExportOptions options, CancellationToken token)
        {
            var lines = pages.SelectMany(p => p.Bands).Where(b => CsvExportOptions.FollowReportLayout || b.IsContent).SelectMany(b => b.Lines).ToList();
            if (options.SkipEmptyColumns)
            {
                var width = lines.Select(l => l.Length).DefaultIfEmpty(0).Max();
                var kept = Enumerable.Range(0, width).Where(i => lines.Any(l => i < l.Length && l[i].Length > 0)).ToList();
                lines = lines.Select(l => kept.Where(i => i < l.Length).Select(i => l[i]).ToArray()).ToList();
            }
            return writeAsync(stream, lines.Select(l => string.Join(",", l.Select(csvCell))), token);
        }

        public static Task WriteTextAsync(IList<Page> pages, Stream stream, CancellationToken token)
        {
            return writeAsync(stream, pages.SelectMany(p => p.Bands).SelectMany(b => b.Lines).Select(l => string.Join("\t", l)), token);
        }

        private static string csvCell(string cell)
        {
            return cell.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell;
        }

        private static Task writeAsync(Stream stream, IEnumerable<string> lines, CancellationToken token)
        {
            var bytes = new UTF8Encoding(false).GetBytes(string.Concat(lines.Select(l => l + "\r\n")));
            return stream.WriteAsync(bytes, 0, bytes.Length, token);
        }
    }
}
