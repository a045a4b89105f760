/*
 * Base type that holds the operator token, such as rg or Tf, for each parsed appearance operation.
 */
using System;

namespace alnevan.galnelio.pdf.overlay.annotations.pdfOperations
{
    public class PdfOperation
    {
        public String Operator { get; set; }
    }
}
