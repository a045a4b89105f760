/*
 * Attribute names for an XFDF text annotation. Icon, contents and popup are added to the shared
 * set, and there are no style, width or rotation names.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfTextXml
    {
        public const string Color = "color";
        public const string Creationdate = "creationdate";
        public const string Date = "date";
        public const string Flags = "flags";
        public const string Icon = "icon";
        public const string Name = "name";
        public const string Opacity = "opacity";
        public const string Page = "page";
        public const string Rect = "rect";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Contents = "contents";
        public const string Popup = "popup";
    }
}
