using System.Collections.Generic;
using System.Text;

namespace alnevan.galnelio.pdf.overlay.annotations.pdfOperations
{
    /// <summary>
    ///Operations in PDFs are not evaluted in the order of declaration but from the stack base to the top
    ///to notify this nature to the developer when generating their operations
    ///This list implentation handles iterations and string concatenation in the correct order
    /// </summary>
    public class PdfOperationsList : List<PdfOperation>
    {
        /// <summary>
        /// Written in reverse to undo the reverse order used while parsing, so the output matches
        /// the source order.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            //Iterate from the last operation to the first
            for (int i = this.Count - 1; i >= 0; i--)
            {
                var operation = this[i];
                sb.Append(operation.ToString());
            }

            return sb.ToString();
        }
    }
}
