/*
 * Converts XFDF annotation markup to an FDF file with XfdfToFdfWriter, opens that file with
 * FdfDocument and inspects the PDF dictionaries written for each annotation. Each test writes to a
 * temporary path unique to its instance, and Dispose deletes that file afterwards. The checks
 * cover subtype, rectangle, colors, border, title text, line endings, page, popups and leader
 * length.
 */
using System;
using System.IO;
using System.Linq;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XfdfToFdfWriterTests : IDisposable
    {
        /// <summary>
        /// A square on page 0 and a line on page 1, with hex colors and a title holding parentheses
        /// that has to come back intact.
        /// </summary>
        private const string Xfdf =
            "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
            "<square page=\"0\" rect=\"10,20,110,80\" color=\"#FF0000\" interior-color=\"#00FF00\" name=\"sq1\" title=\"Ann (QA)\" width=\"2\"/>" +
            "<line page=\"1\" rect=\"0,0,100,100\" start=\"5,6\" end=\"50,60\" head=\"OpenArrow\" tail=\"None\" color=\"#0000FF\" name=\"ln1\" width=\"1\"/>" +
            "</annots></xfdf>";

        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own GUID-named
        /// file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fdf");

        [Fact]
        public void WritesAnFdfWithOneObjectForEachAnnotation()
        {
            using var document = writeAndOpen(Xfdf);
            // The two annotations are expected at object indexes 2 and 3, in the order they appear
            // in the XFDF.
            var square = document.ObjectArray[2].Dictionary;
            var line = document.ObjectArray[3].Dictionary;
            Assert.True(document.IsAnnotation(document.ObjectArray[2]));
            Assert.True(document.IsAnnotation(document.ObjectArray[3]));
            Assert.Equal("/Square", square.FindValue("/Subtype").ToName);
            // The XFDF rect 10,20,110,80 comes back in the order 10, 80, 110, 20.
            Assert.Equal(new[] { 10.0, 80, 110, 20 }, numbers(square.FindValue("/Rect")));
            // #FF0000 becomes the color components 1, 0, 0 and the interior #00FF00 becomes 0, 1,
            // 0, each channel scaled from 0 to 255 down to 0 to 1.
            Assert.Equal(new[] { 1.0, 0, 0 }, numbers(square.FindValue("/C")));
            Assert.Equal(new[] { 0.0, 1, 0 }, numbers(square.FindValue("/IC")));
            Assert.Equal("Ann (QA)", ((PdfString)square.FindValue("/T")).ToUnicode());
            // The width of 2 is stored as the integer W inside the BS border dictionary.
            Assert.Equal(2, ((PdfInteger)((PdfDictionary)square.FindValue("/BS")).FindValue("/W")).IntValue);
            Assert.Equal("/Line", line.FindValue("/Subtype").ToName);
            // The line's start and end points become the four numbers of L.
            Assert.Equal(new[] { 5.0, 6, 50, 60 }, numbers(line.FindValue("/L")));
            // The head and tail endings are written as PDF names in LE, head first.
            Assert.Equal(new[] { "/OpenArrow", "/None" }, Array.ConvertAll(((PdfArray)line.FindValue("/LE")).ArrayItems, i => i.ToName));
            // PageFor has to map the line object back to page 1, as given by its page attribute.
            Assert.Equal(1, document.PageFor(document.ObjectArray[3]));
        }

        [Fact]
        public void ADashedBorderAndATitleBeyondAsciiComeBackFromTheFdf()
        {
            using var document = writeAndOpen(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<square page=\"0\" rect=\"10,20,110,80\" name=\"sq2\" title=\"Zoë Ørsted\" width=\"2\" style=\"dash\" dashes=\"3,2\"/>" +
                "</annots></xfdf>");
            var square = document.ObjectArray[2].Dictionary;
            var border = (PdfDictionary)square.FindValue("/BS");
            // A dash style becomes S /D in the border dictionary, with the dash pattern 3,2 as its
            // D array.
            Assert.Equal("/D", border.FindValue("/S").ToName);
            Assert.Equal(new[] { 3.0, 2 }, numbers(border.FindValue("/D")));
            // The title with non-ASCII letters must decode back through ToUnicode.
            Assert.Equal("Zoë Ørsted", ((PdfString)square.FindValue("/T")).ToUnicode());
        }

        [Fact]
        public void ATextNoteGetsAPopupOnlyWhenItHasOne()
        {
            using var document = writeAndOpen(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<text page=\"0\" rect=\"10,20,30,40\" name=\"t1\"><contents>Bare</contents></text>" +
                "<text page=\"0\" rect=\"50,20,70,40\" name=\"t2\"><popup rect=\"70,0,170,40\"/></text>" +
                "</annots></xfdf>");
            // The null-conditional checks skip objects that are absent or have no dictionary.
            var notes = document.ObjectArray.Where(o => o?.Dictionary?.FindValue("/Subtype").ToName == "/Text");
            // Text notes are compared in written order: the bare note has no Popup entry, and the
            // note with a popup element has one.
            Assert.Equal(new[] { false, true }, notes.Select(n => n.Dictionary.FindValue("/Popup") != PdfBase.Empty));
            // Only the second note yields a popup object.
            Assert.Single(document.ObjectArray, o => o?.Dictionary?.FindValue("/Subtype").ToName == "/Popup");
        }

        [Fact]
        public void ALineWithALeaderLengthButNoExtendKeepsItsLeaderLength()
        {
            using var document = writeAndOpen(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<line page=\"0\" rect=\"0,0,100,100\" start=\"5,6\" end=\"50,60\" name=\"ln2\" leaderLength=\"20\"/>" +
                "</annots></xfdf>");
            // The leader length of 20 is written as the integer LL although no leaderExtend is
            // given.
            Assert.Equal(20, ((PdfInteger)document.ObjectArray[2].Dictionary.FindValue("/LL")).IntValue);
        }

        /// <summary>
        /// The using block closes the write stream before the file is reopened for reading; the
        /// read stream is left open for the returned document.
        /// </summary>
        private FdfDocument writeAndOpen(string xfdf)
        {
            using (var file = new FileStream(_path, FileMode.Create))
            {
                new XfdfToFdfWriter().WriteFdf(file, new XfdfAnnotationFactory().ParseXfdf(xfdf));
            }
            var document = new FdfDocument();
            document.OpenFdfFile(new FileStream(_path, FileMode.Open, FileAccess.Read));
            return document;
        }

        private static double[] numbers(PdfBase array)
        {
            // Array items are either PdfInteger or PdfReal; integers are widened so the callers
            // compare a single double array.
            return Array.ConvertAll(((PdfArray)array).ArrayItems, i => i is PdfInteger n ? n.IntValue : ((PdfReal)i).RealValue);
        }

        public void Dispose()
        {
            // Removes this test's temporary file after it has run.
            File.Delete(_path);
        }
    }
}
