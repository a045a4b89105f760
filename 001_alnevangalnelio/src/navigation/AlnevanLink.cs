/*
 * Base for all navigation links. It stores an id, page number, rotation, rectangle corners, two
 * dates and a modified flag as named values in the inherited property collection. Getters fall
 * back to 0, false or DateTime.MinValue, and setters return the link for chaining. NewId makes ids
 * for new links, and ToXdfdLink copies part of these values into an XfdfLink.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.pdf.xelement;
using alnevan.galnelio.geometry;

namespace alnevan.galnelio.navigation
{
    public class AlnevanLink : Propertied
    {
        public const string LinkIdFormat = "kLink";
        public const string PlatformLinkIdFormat = "kLinkP";
        public const string HostLinkIdFormat = "kLinkH";

        /// <summary>
        /// Uses the host prefix by default and the platform prefix when isPlatform is true, joined
        /// by a hyphen to a new Guid: for example kLinkH- followed by the 36-character hyphenated
        /// Guid text.
        /// </summary>
        public static string NewId(bool isPlatform = false)
        {
            return $"{(isPlatform? PlatformLinkIdFormat : HostLinkIdFormat)}-{Guid.NewGuid()}";
        }
        public static class BaseLinkNames
        {
            public const string Id = "Id";
            public const string RectLLX = "LLX";
            public const string RectLLY = "LLY";
            public const string RectURX = "URX";
            public const string RectURY = "URY";
            public const string PageNumber = "PageNumber";
            public const string Rotation = "Rotation";
            public const string CreationDate = "CreationDate";
            public const string Date = "Date";
            public const string Modified = "Modified";
        }

        public string Id() { return Properties.String(BaseLinkNames.Id); }

        public AlnevanLink Id(string id)
        {
            Properties.String(BaseLinkNames.Id, id);
            return this;
        }

        public int PageNumber() { return Properties.IntOrDefault(BaseLinkNames.PageNumber) ?? 0; }

        public AlnevanLink PageNumber(int id)
        {
            Properties.Int(BaseLinkNames.PageNumber, id);
            return this;
        }

        public int Rotation() { return Properties.IntOrDefault(BaseLinkNames.Rotation) ?? 0; }

        public AlnevanLink Rotation(int rotation)
        {
            Properties.Int(BaseLinkNames.Rotation, rotation);
            return this;
        }

        /// <summary>
        /// The rectangle is kept as a lower-left corner (LLX, LLY) and an upper-right corner (URX,
        /// URY); each reads 0 when unset.
        /// </summary>
        public double RectLLX() { return Properties.DoubleOrDefault(BaseLinkNames.RectLLX) ?? 0; }

        public AlnevanLink RectLLX(double x)
        {
            Properties.Double(BaseLinkNames.RectLLX, x);
            return this;
        }

        public double RectLLY() { return Properties.DoubleOrDefault(BaseLinkNames.RectLLY) ?? 0; }

        public AlnevanLink RectLLY(double y)
        {
            Properties.Double(BaseLinkNames.RectLLY, y);
            return this;
        }

        public double RectURX() { return Properties.DoubleOrDefault(BaseLinkNames.RectURX) ?? 0; }

        public AlnevanLink RectURX(double width)
        {
            Properties.Double(BaseLinkNames.RectURX, width);
            return this;
        }

        public double RectURY() { return Properties.DoubleOrDefault(BaseLinkNames.RectURY) ?? 0; }

        public AlnevanLink RectURY(double height)
        {
            Properties.Double(BaseLinkNames.RectURY, height);
            return this;
        }

        /// <summary>
        /// A missing date reads as DateTime.MinValue, which ToXdfdLink still formats rather than
        /// leaving out.
        /// </summary>
        public DateTime CreationDate() { return Properties.DateTimeOrDefault(BaseLinkNames.CreationDate) ?? DateTime.MinValue; }

        public AlnevanLink CreationDate(DateTime creation)
        {
            Properties.DateTime(BaseLinkNames.CreationDate, creation);
            return this;
        }

        public DateTime Date() { return Properties.DateTimeOrDefault(BaseLinkNames.Date) ?? DateTime.MinValue; }

        public AlnevanLink Date(DateTime date)
        {
            Properties.DateTime(BaseLinkNames.Date, date);
            return this;
        }

        public bool Modified() { return Properties.BoolOrDefault(BaseLinkNames.Modified) ?? false; }

        public AlnevanLink Modified(bool modified)
        {
            Properties.Bool(BaseLinkNames.Modified, modified);
            return this;
        }

        /// <summary>
        /// Converts the corners to a position plus extent, passing URX − LLX and URY − LLY as the
        /// third and fourth arguments. For example, LLX 10, LLY 20, URX 110, URY 70 becomes (10,
        /// 20, 100, 50). The Id becomes the XfdfLink Name, and Rotation and Modified are not
        /// carried over.
        /// </summary>
        public XfdfLink ToXdfdLink()
        {
            XfdfLink xfdfLink = new XfdfLink()
            {
                Name = Id(),
                Rect = new AlnevanRect(RectLLX(), RectLLY(), RectURX() - RectLLX(), RectURY() - RectLLY()).ToXfdfRectString(),
                Page = PageNumber(),
                Date = Date().GetXfDfDateTimeString(),
                Creationdate = CreationDate().GetXfDfDateTimeString()
            };

            return xfdfLink;
        }

        /// <summary>
        /// Creates an empty link whose property collection carries the given name; subclasses pass
        /// their own type name here.
        /// </summary>
        public AlnevanLink(string name) : base(name)
        {
        }
        public AlnevanLink(PropertyCollection properties) : base(properties)
        {
        }
    }
}
