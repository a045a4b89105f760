/*
 * Attribute names for a circle annotation element in XFDF, the XML form of PDF annotations. Each
 * value is the exact lowercase attribute name, and XML matching is case-sensitive.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfCircleXml
    {
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Dashes = "dashes";
        public const string Date = "date";
        public const string Fillopacity = "fillopacity";
        public const string Flags = "flags";
        public const string Fringe = "fringe";
        /// <summary>
        /// This is the only value with a hyphen, so it differs from the member name Interiorcolor
        /// by more than letter case.
        /// </summary>
        public const string Interiorcolor = "interior-color";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Patterncolor = "patterncolor";
        public const string Patternname = "patternname";
        public const string Rect = "rect";
        public const string Rotation = "rotation";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Width = "width";
    }
}
