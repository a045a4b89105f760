/*
 * Parses an XFDF freetext annotation whose contents span two lines and carry no default style,
 * then checks that exporting it into an FDF document returns true.
 */
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XfdfFreetextTests
    {
        private class TextHelper : IPdfTextHelper
        {
            /// <summary>
            /// Gives every text block the height of one line at the font size, whatever its text or
            /// width, so the test needs no font measuring.
            /// </summary>
            public float CalculateTextHeight(string text, float fontSize, float width) => fontSize;
        }

        [Fact]
        public void AMultiLineNoteWithoutADefaultStyleIsStillExported()
        {
            var freetext = (XfdfFreetext)new XfdfAnnotationFactory().ParseXfdf(
                "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><annots>" +
                "<freetext page=\"0\" rect=\"10,20,110,80\" name=\"ft1\" color=\"#000000\"><contents>first\nsecond</contents></freetext>" +
                "</annots></xfdf>", true, new TextHelper())[0];
            var document = PdfDocument.DocumentForFdf();

            Assert.True(freetext.ExportToFdf(document, new FdfObjectWrapper(new PdfObject(1, document, ObjectType.Dictionary), 2)));
        }
    }
}
