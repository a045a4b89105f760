using alnevan.galnelio.pdf.overlay.annotations.pdfOperations;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.pdf.overlay.annotations.pdfOperations
{
    public static class PdfOperationFactory
    {
        /// <summary>
        /// Throws on any operator other than rg, RG or Tf, so one unknown instruction rejects the
        /// whole string.
        /// </summary>
        public static IList<PdfOperation> Parse(string defaultAppearance)
        {
            // Operations are added last to first, because the stack is read from the end of the
            // string, and the list type writes them back out in reverse to restore the original
            // order.
            IList<PdfOperation> operations = new PdfOperationsList();
            //Split the string into tokens and use a stack
            Stack<string> tokens = Tokenize(defaultAppearance);

            //Tokenize and pop one operation at a time

            while (tokens.Count > 0)
            {
                //The operator is at the end of a set of parameters so we can peek at it and build the correct operation
                switch (tokens.Peek())
                {
                    //In the correct operation we then pop the onlyoperator and the parameters
                    //RG and rg are the two possible options for the specify color non stroking operator
                    case "rg":
                    case "RG":
                        operations.Add(new PdfRgOperation(tokens));
                        break;

                    //If we are looking for a font
                    case "Tf":
                        operations.Add(new PdfTfOperation(tokens));

                        break;

                    //Fail for invalid operations
                    default:
                        throw new InvalidOperationException("Unsupported operation");
                }
            }

            return operations;
        }

        private static Stack<string> Tokenize(string defaultAppearance)
        {
            // Splitting on spaces only means that tabs or newlines between tokens stay inside a
            // token.
            var tokens = defaultAppearance.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tokens.Length; i++)
            {
                tokens[i] = tokens[i].Trim();
            }
            // The stack is built from the array in order, so the last token, the final operator,
            // is on top.
            return new Stack<string>(tokens);
        }
    }
}
