/*
 * Attribute names for a free text annotation in XFDF. Most values are lowercase, but IT and
 * TextColor keep their capitals. Because XML names are case-sensitive, every value must stay
 * exactly as written.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfFreetextXml
    {
        public const string Callout = "callout";
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Dashes = "dashes";
        public const string Date = "date";
        public const string Fillopacity = "fillopacity";
        public const string Flags = "flags";
        public const string Fringe = "fringe";
        public const string Head = "head";
        public const string IT = "IT";
        public const string Leic = "leic";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Rect = "rect";
        public const string Rotation = "rotation";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string TextColor = "TextColor";
        public const string Width = "width";
        public const string Contents = "contents";
        /// <summary>
        /// The last four names cover plain and rich text contents and the default appearance and
        /// style strings; the hyphenated contents-richtext is a separate name from contents.
        /// </summary>
        public const string ContentsRichText = "contents-richtext";
        public const string DefaultAppearance = "defaultappearance";
        public const string DefaultStyle = "defaultstyle";
    }
}
