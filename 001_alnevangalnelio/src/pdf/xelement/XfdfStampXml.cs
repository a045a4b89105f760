/*
 * Attribute names for an XFDF stamp annotation. Besides the shared names, it has icon, two stamp
 * flags for opacity and page rotation, and the appearance and imagedata names.
 */
namespace alnevan.galnelio.pdf.xelement
{
    public static class XfdfStampXml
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
        public const string Rotation = "rotation";
        public const string Setopacityfromstampfile = "setopacityfromstampfile";
        public const string Stamppagerotationapplied = "stamppagerotationapplied";
        public const string Subject = "subject";
        public const string Title = "title";
        public const string Appearance = "appearance";
        public const string ImageData = "imagedata";
    }
}
