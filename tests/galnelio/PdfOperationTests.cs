/*
 * Parses PDF default-appearance strings into operation objects with PdfOperationFactory and writes
 * them back, covering an RGB colour, a font, a comma-decimal culture and an operator that is not
 * supported.
 */
using System;
using System.Globalization;
using System.Linq;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.pdfOperations;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PdfOperationTests
    {
        [Fact]
        public void ParsesADefaultAppearanceAndWritesItBackInOrder()
        {
            var operations = PdfOperationFactory.Parse("0 0 1 rg /Helv 12 Tf");

            // In PDF, 0 0 1 rg sets an RGB fill colour of pure blue, which is expected to equal
            // AlnevanPdfColors.Blue.
            Assert.Equal(AlnevanPdfColors.Blue, operations.OfType<PdfRgOperation>().Single().Color);
            var font = operations.OfType<PdfTfOperation>().Single();
            Assert.Equal("/Helv", font.FontName);
            Assert.Equal(12, font.FontSize);
            // Trim drops surrounding whitespace; the written operations keep their input order,
            // colour first and then font.
            Assert.Equal("0 0 1 rg /Helv 12 Tf", operations.ToString().Trim());
        }

        [Fact]
        public void AColourWithDecimalPointsIsReadAndWrittenAsSuchUnderACommaCulture()
        {
            using (new CultureScope(new CultureInfo("de-DE")))
            {
                // 0.5 must stay 0.5 under de-DE both when read and when written, rather than
                // becoming 0,5.
                Assert.Equal("0.5 0 1 rg", PdfOperationFactory.Parse("0.5 0 1 rg").ToString().Trim());
            }
        }

        [Fact]
        public void AnOperatorOtherThanColourOrFontIsRefused()
        {
            // In PDF, k sets a CMYK colour, which is outside what the factory accepts, so parsing
            // throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => PdfOperationFactory.Parse("0 0 0 1 k"));
        }
    }
}
