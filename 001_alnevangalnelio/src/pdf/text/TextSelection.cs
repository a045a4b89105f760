/*
 * Pairs a required start address with an optional end address; ToString prints an empty end when
 * End is null.
 */
using System;

namespace alnevan.galnelio.pdf.text
{
    public class TextSelection
    {
        public TextSelection(TextAddress start, TextAddress end)
        {
            Start = start ?? throw new ArgumentNullException(nameof(start));
            End = end;
        }

        public TextAddress Start { get; }
        public TextAddress End { get; }

        public override string ToString()
        {
            return $"S: {Start}, E: {(End != null ? End.ToString() : "")}";
        }
    }
}
