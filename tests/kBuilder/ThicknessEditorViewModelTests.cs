/*
 * Binds a thickness editor to a string Margin property through Gemini's bound property descriptor.
 * It checks that a fractional side survives a culture with a comma decimal separator, and that a
 * margin of three numbers still opens with its text as is.
 */
using System.Globalization;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class ThicknessEditorViewModelTests
    {
        public class Styled
        {
            public string Margin { get; set; }
        }

        static ThicknessEditorViewModelTests()
        {
            WpfRuntimeContext.Install();
        }

        private static ThicknessEditorViewModel EditorOf(Styled styled)
        {
            return new ThicknessEditorViewModel { BoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(styled, nameof(Styled.Margin)) };
        }

        [Fact]
        public void AFractionalSideIsKeptUnderACommaDecimalCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // In de-DE, 1.5 formats as "1,5", so the side must be written and read back under that
            // culture; the finally block puts the thread's culture back for later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var editor = EditorOf(new Styled { Margin = "0 0 0 0" });

                editor.Left = 1.5;

                Assert.Equal(1.5, editor.Left);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AMarginOfThreeNumbersOpensTheEditor()
        {
            // The margin has three numbers rather than four, and Value keeps the string "1 2 3"
            // unchanged.
            var editor = EditorOf(new Styled { Margin = "1 2 3" });

            Assert.Equal("1 2 3", editor.Value);
        }
    }
}
