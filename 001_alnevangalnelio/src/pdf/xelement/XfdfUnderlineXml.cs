/*
 * Attribute names for an XFDF underline annotation, with the same sixteen values as the highlight,
 * squiggly and strikeout sets, coords included.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfUnderlineXml
    {
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Coords = "coords";
        public const string Date = "date";
        public const string Flags = "flags";
        public const string Intensity = "intensity";
        public const string IT = "IT";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Rect = "rect";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Width = "width";
        public const string Rotation = "rotation";
    }
}
