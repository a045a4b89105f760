/*
 * Writes small FDF files to disk and reads them with FdfDocument, checking object lookup,
 * annotation and page detection, renumbering, the end-marker check and lines ending in a bare
 * carriage return. Each test writes its own temporary file through open, and Dispose deletes it
 * after the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using Xunit;

namespace Program.Tests.galnelio
{
    public class FdfDocumentTests : IDisposable
    {
        /// <summary>
        /// Object 1 is the catalog listing annotations 2 and 3; annotation 2 sits on page 1 and
        /// points its normal appearance at stream object 4; annotation 3 is a page 0 note whose
        /// Contents escapes its parentheses. Object 4's Length of 12 matches its stream body "0 0
        /// 10 10 re", which is exactly 12 characters.
        /// </summary>
        private const string Fdf =
            "%FDF-1.2\n" +
            "%\u00e2\u00e3\u00cf\u00d3\n" +
            "1 0 obj\n<</FDF<</Annots[2 0 R 3 0 R]>>/Type/Catalog>>\nendobj\n" +
            "2 0 obj\n<</Type/Annot/Subtype/Square/Page 1/Rect[10 20 110 80]/AP<</N 4 0 R>>>>\nendobj\n" +
            "3 0 obj\n<</Subtype/Text/Page 0/Contents(Note \\(1\\))>>\nendobj\n" +
            "4 0 obj\n<</Type/XObject/Subtype/Form/BBox[0 0 10 10]/Length 12>>\nstream\n0 0 10 10 re\nendstream\nendobj\n" +
            "trailer\n<</Root 1 0 R>>\n%%EOF\n";

        /// <summary>
        /// A new Guid name for each test instance; xUnit creates one instance per test, so no two
        /// tests share a file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fdf");

        private FdfDocument open(string text)
        {
            File.WriteAllBytes(_path, Encoding.Latin1.GetBytes(text));
            var document = new FdfDocument();
            // Each test disposes the returned document through its using declaration.
            document.OpenFdfFile(new FileStream(_path, FileMode.Open, FileAccess.Read));
            return document;
        }

        [Fact]
        public void ReadsTheAnnotationsAndThePagesOfTheObjectsTheyUse()
        {
            using var document = open(Fdf);

            Assert.Equal(1, document.RootIndex);
            var square = document.ObjectArray[2];
            var note = document.ObjectArray[3];
            var appearance = document.ObjectArray[4];
            Assert.True(document.IsAnnotation(square));
            Assert.False(document.IsAnnotation(appearance));
            // The appearance stream is not an annotation, yet PageFor gives it page 1, the Page of
            // annotation 2 that references it.
            Assert.Equal(1, document.PageFor(appearance));
            // Object 3 has no /Type key but is still expected to report /Annot.
            Assert.Equal("/Annot", note.PdfObjectType);
            // ToUnicode is expected to drop the backslash escapes, so the text reads Note (1).
            Assert.Equal("Note (1)", ((PdfString)note.Dictionary.FindValue("/Contents")).ToUnicode());
            Assert.Equal(ObjectType.Stream, appearance.ObjectType);
            Assert.Equal(12, appearance.StreamLength);
            // Expected order is 3, then 2 and 4: the page 0 note comes before the page 1 square
            // and its appearance; null slots in the ordered list are filtered out.
            Assert.Equal(new[] { 3, 2, 4 }, document.OrderedObjects().Where(o => o != null).Select(o => o.ObjectNumber));
        }

        [Fact]
        public void RenumberingAnObjectRewritesTheReferencesToIt()
        {
            using var document = open(Fdf);

            // Renumbers object 4 as 7; both the /N reference inside object 2 and object 4's own
            // ObjectNumber should change, while the object is still found at ObjectArray index 4.
            document.ReIndexObject(4, 7);

            var appearance = (PdfDictionary)document.ObjectArray[2].Dictionary.FindValue("/AP");
            Assert.Equal(7, ((PdfReference)appearance.FindValue("/N")).ToObjectRefNo);
            Assert.Equal(7, document.ObjectArray[4].ObjectNumber);
        }

        [Fact]
        public void AFileCutBeforeItsEndMarkerIsRefused()
        {
            // With %%EOF removed, opening fails with an ApplicationException whose message names
            // the missing marker.
            var error = Assert.Throws<ApplicationException>(() => open(Fdf.Replace("%%EOF\n", "")));
            Assert.Contains("%%EOF", error.Message);
        }

        [Fact]
        public void AFileWhoseLinesEndInCarriageReturnsIsRead()
        {
            // The same layout with a bare \r ending every line.
            using var document = open(
                "%FDF-1.2\r%\u00e2\u00e3\u00cf\u00d3\r" +
                "1 0 obj\r<</FDF<</Annots[2 0 R]>>/Type/Catalog>>\rendobj\r" +
                "2 0 obj\r<</Type/Annot/Subtype/Square/Page 0/Rect[10 20 110 80]>>\rendobj\r" +
                "trailer\r<</Root 1 0 R>>\r%%EOF\r");

            Assert.True(document.IsAnnotation(document.ObjectArray[2]));
        }

        public void Dispose()
        {
            File.Delete(_path);
        }
    }
}
