/*
 * Attribute names for an XFDF line annotation. Besides the shared color, page, rect and style
 * names, it adds start and end points, head and tail line endings, leader settings, and the
 * pitchrun and slopetype names.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfLineXml
    {
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Dashes = "dashes";
        public const string Date = "date";
        public const string End = "end";
        public const string Flags = "flags";
        public const string Head = "head";
        public const string Interiorcolor = "interior-color";
        public const string IT = "IT";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Pitchrun = "pitchrun";
        public const string Rect = "rect";
        public const string Rotation = "rotation";
        public const string Slopetype = "slopetype";
        public const string Start = "start";
        public const string Style = "style";
        public const string Subject = "subject";
        public const string Tail = "tail";
        public const string Title = "title";
        public const string Width = "width";
        /// <summary>
        /// leaderLength and leaderExtend use camel case, unlike the other lowercase values; keep
        /// that casing, because XML matching is exact.
        /// </summary>
        public const string LeaderLength = "leaderLength";
        public const string LeaderExtend = "leaderExtend";
        public const string Contents = "contents";
    }
}
