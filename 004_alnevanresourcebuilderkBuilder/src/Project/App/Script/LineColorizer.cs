using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Windows;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    /// <summary>
    /// Sets the text color of one document line, identified by its one-based number.
    /// </summary>
    public sealed class LineColorizer : DocumentColorizingTransformer
    {
        private int lineNumber;

        public Color ForegroundColor { get; set; }

        public LineColorizer(int lineNumber)
        {
            if (lineNumber < 1)
                throw new ArgumentOutOfRangeException("lineNumber", lineNumber, "Line numbers are 1-based.");
            
            this.lineNumber = lineNumber;
        }

        public int LineNumber
        {
            get { return lineNumber; }
            set 
            {
                if (value < 1)
                   throw new ArgumentOutOfRangeException("value", value, "Line numbers are 1-based.");

                lineNumber = value; 
            }
        }

        protected override void ColorizeLine(DocumentLine line)
        {
            // Deleted lines keep their old number, so they are excluded to avoid coloring a line
            // that no longer exists.
            if (!line.IsDeleted && line.LineNumber == lineNumber)
            {
                ChangeLinePart(line.Offset, line.EndOffset, ApplyChanges);
            }
        }

        void ApplyChanges(VisualLineElement element)
        {
            // This is called by the TextView when the Highlighting is actually drawn.
            // This way your changes will stay even when the user scrolls or in other situations where the TextView redraws.
            // It's guaranteed that all ColorizeLine() calls happen before the TextView redraws.

            var brush = new SolidColorBrush(ForegroundColor);
            brush.Freeze();
            element.TextRunProperties.SetForegroundBrush(brush);
        }
    }
}
