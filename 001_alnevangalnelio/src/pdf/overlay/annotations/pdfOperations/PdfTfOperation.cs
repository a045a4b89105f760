using System;
using System.Collections.Generic;
using System.Globalization;

namespace alnevan.galnelio.pdf.overlay.annotations.pdfOperations
{
    /// <summary>
    /// The font operation of a default appearance: "/FontName size Tf".
    /// </summary>
    public class PdfTfOperation : PdfOperation
    {
        public string FontName { get; set; }
        public double FontSize { get; set; }

        /// <summary>
        /// Constructs the operation from the tokenized annotation string; the operator is on top of
        /// the stack, then the size, then the font name.
        /// </summary>
        public PdfTfOperation(Stack<string> tokens)
        {
            Operator = tokens.Pop();
            try
            {
                FontSize = Convert.ToDouble(tokens.Pop(), CultureInfo.InvariantCulture);
                FontName = tokens.Pop();
            }
            catch
            {
                throw new ArgumentException("Tf takes a font name and a numeric size", "tokens");
            }
        }

        /// <summary>
        /// Converts back to the original string, with a leading space like the other operations.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, " {0} {1} {2}", FontName, FontSize, Operator);
        }
    }
}
