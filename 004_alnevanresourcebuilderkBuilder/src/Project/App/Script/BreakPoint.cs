/*
 * Immutable breakpoint record that holds only a document line number.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{

    public sealed class BreakPoint
    {
        public int LineNumber { get; }

        public BreakPoint(int lineNumber)
        {
            LineNumber = lineNumber;
        }
    }
}
