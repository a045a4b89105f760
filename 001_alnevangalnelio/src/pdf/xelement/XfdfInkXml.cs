/*
 * Names for an XFDF ink annotation: shared attributes such as color, page and rect, plus inklist
 * and gesture for the drawn strokes and contents for the note text.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfInkXml
    {
        public const string Bm = "bm";
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Date = "date";
        public const string Flags = "flags";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Rect = "rect";
        public const string Rotation = "rotation";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Width = "width";
        public const string Contents = "contents";
        public const string Gesture = "gesture";
        public const string InkList = "inklist";
    }
}
