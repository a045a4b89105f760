// Stand-in part of DevExpress reporting: writes a built document's lines of text as CSV, tab-separated text,
// a one-sheet XLSX workbook or a plain PDF (one text line per document line, Helvetica); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.Native
{
    internal static class Exporters
    {
        public static async Task WriteCsvAsync(IList<Page> pages, Stream stream, CsvExportOptions options, CancellationToken token)
        {
            var lines = linesOf(pages, !CsvExportOptions.FollowReportLayout);
            if (options.SkipEmptyRows)
            {
                lines = lines.Where(l => l.Any(c => !string.IsNullOrEmpty(c))).ToList();
            }
            if (options.SkipEmptyColumns)
            {
                var width = lines.Select(l => l.Length).DefaultIfEmpty(0).Max();
                var kept = Enumerable.Range(0, width).Where(i => lines.Any(l => i < l.Length && !string.IsNullOrEmpty(l[i]))).ToList();
                lines = lines.Select(l => kept.Select(i => i < l.Length ? l[i] : string.Empty).ToArray()).ToList();
            }
            var text = new StringBuilder();
            foreach (var line in lines)
            {
                text.Append(string.Join(options.Separator, line.Select(c => csvCell(c, options.Separator)))).Append("\r\n");
            }
            await writeAsync(stream, text.ToString(), token);
        }

        public static Task WriteTextAsync(IList<Page> pages, Stream stream, TextExportOptions options, CancellationToken token)
        {
            var text = new StringBuilder();
            foreach (var line in linesOf(pages, false))
            {
                text.Append(string.Join(options.Separator, line)).Append("\r\n");
            }
            return writeAsync(stream, text.ToString(), token);
        }

        public static Task WriteXlsxAsync(IList<Page> pages, Stream stream, XlsxExportOptions options, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            var rowNumber = 0;
            foreach (var line in linesOf(pages, true))
            {
                rowNumber++;
                sheet.Append($"<row r=\"{rowNumber}\">");
                for (var i = 0; i < line.Length; i++)
                {
                    sheet.Append($"<c r=\"{column(i)}{rowNumber}\" t=\"inlineStr\"><is><t xml:space=\"preserve\">{SecurityElement.Escape(line[i])}</t></is></c>");
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");

            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                entry(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                entry(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                entry(zip, "xl/workbook.xml", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"{SecurityElement.Escape(options.SheetName)}\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                entry(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                entry(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
            return Task.CompletedTask;
        }

        /// <summary>One PDF page per document page, each document line a line of text from the top.</summary>
        public static Task WritePdfAsync(IList<Page> pages, SizeF pageSize, Stream stream, PdfExportOptions options, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Hundredths of an inch to points.
            var width = pageSize.Width * 72 / 100;
            var height = pageSize.Height * 72 / 100;
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                $"<< /Title ({pdfText(options.DocumentOptions.Title)}) /Creator ({pdfText(options.DocumentOptions.Application)}) >>"
            };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 9 Tf 11 TL ");
                content.Append(string.Format(CultureInfo.InvariantCulture, "36 {0:0.##} Td ", height - 36));
                foreach (var line in page.Bands.SelectMany(b => b.Lines))
                {
                    content.Append('(').Append(pdfText(string.Join("   ", line))).Append(") ' ");
                }
                content.Append("ET");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
                objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", width, height, objects.Count));
                kids.Add($"{objects.Count} 0 R");
            }
            objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            var latin = Encoding.Latin1;
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(latin.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = latin.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R /Info 4 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var bytes = latin.GetBytes(pdf.ToString());
            return stream.WriteAsync(bytes, 0, bytes.Length, token);
        }

        /// <summary>The document's lines in page order; contentOnly leaves out page headers, footers and repeated group headers.</summary>
        private static List<string[]> linesOf(IList<Page> pages, bool contentOnly)
        {
            return pages.SelectMany(p => p.Bands).Where(b => !contentOnly || b.IsContent).SelectMany(b => b.Lines).ToList();
        }

        private static string csvCell(string cell, string separator)
        {
            cell = cell ?? string.Empty;
            return cell.Contains(separator) || cell.Contains('"') || cell.Contains('\n') || cell.Contains('\r')
                ? "\"" + cell.Replace("\"", "\"\"") + "\""
                : cell;
        }

        private static string column(int index)
        {
            var name = string.Empty;
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }
            return name;
        }

        private static void entry(ZipArchive zip, string name, string text)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(text);
            }
        }

        /// <summary>Escapes a PDF string; characters outside Latin-1 become '?'.</summary>
        private static string pdfText(string text)
        {
            var builder = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    builder.Append('\\');
                }
                builder.Append(c > 255 || c < 32 ? '?' : c);
            }
            return builder.ToString();
        }

        private static async Task writeAsync(Stream stream, string text, CancellationToken token)
        {
            var bytes = new UTF8Encoding(false).GetBytes(text);
            await stream.WriteAsync(bytes, 0, bytes.Length, token);
        }
    }
}
