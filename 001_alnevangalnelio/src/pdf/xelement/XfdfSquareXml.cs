/*
 * Attribute names for an XFDF square annotation. The values are exactly the same set as the circle
 * names, including interior-color with its hyphen; only the order of members differs, so a change
 * to one set may need the same change in the other.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfSquareXml
    {
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Dashes = "dashes";
        public const string Date = "date";
        public const string Fillopacity = "fillopacity";
        public const string Flags = "flags";
        public const string Fringe = "fringe";
        public const string Interiorcolor = "interior-color";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Patterncolor = "patterncolor";
        public const string Patternname = "patternname";
        public const string Rect = "rect";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Width = "width";
        public const string Rotation = "rotation";
    }
}
