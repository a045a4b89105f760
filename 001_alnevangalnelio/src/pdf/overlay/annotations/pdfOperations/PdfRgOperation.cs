using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.pdfOperations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace alnevan.galnelio.pdf.overlay.annotations.pdfOperations
{
    public class PdfRgOperation : PdfOperation
    {
        public double R { get; set; }
        public double G { get; set; }
        public double B { get; set; }

        /// <summary>
        /// Gets or sets the color built from the R, G and B components
        /// </summary>
        public AlnevanPdfColor Color
        {
            get
            {
                // Alpha is always 1, so the colour carries no transparency.
                return AlnevanPdfColor.FromScRgb(1, (float)R, (float)G, (float)B);
            }
            set
            {
                R = value.ScR;
                G = value.ScG;
                B = value.ScB;
            }
        }

        /// <summary>
        /// Constructs the operation manually from its parameters
        /// </summary>
        /// <param name="operation">The operation as a string (rg or RG)</param>
        /// <param name="color">The new color</param>
        public PdfRgOperation(string operation, AlnevanPdfColor color)
        {
            Operator = operation;
            Color = color;
        }

        /// <summary>
        /// Constructs the operation from the tokenized annotation string
        /// </summary>
        /// <param name="tokens"></param>
        public PdfRgOperation(Stack<string> tokens)
        {
            // The operator is on top of the stack, so the operands come off in reverse: blue, then
            // green, then red.
            Operator = tokens.Pop();

            // Pop the color values from the stack, it is RGB hence 3 values expected
            try
            {
                B = Convert.ToDouble(tokens.Pop(), CultureInfo.InvariantCulture);
                G = Convert.ToDouble(tokens.Pop(), CultureInfo.InvariantCulture);
                R = Convert.ToDouble(tokens.Pop(), CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new ArgumentException("The 3 operands must evaluate to doubles", "tokens");
            }
        }

        /// <summary>
        /// Converts back to the original string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The leading space separates this from the previous operation when the list joins
            // them.
            return string.Format(CultureInfo.InvariantCulture, " {0} {1} {2} {3}", R, G, B, Operator);
        }
    }
}
