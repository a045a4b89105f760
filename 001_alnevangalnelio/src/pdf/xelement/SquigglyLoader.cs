/*
 * Maps an XFDF squiggly element to an XfdfSquiggly and back, copying each named value by key on
 * load and writing the same keys onto a new squiggly element in XfdfBase.XfdfNamespace on save.
 * Unlike the polygon loader, the points here are a plain named value, coords, rather than child
 * element content.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class SquigglyLoader
    {
        public XfdfSquiggly CreateFromXml(XElement SquigglyXml)
        {
            // Coords is kept as raw text; XfdfSquiggly.Points splits it with
            // FromCommaSeparatedVerticesToPoints, and Quads groups those points four at a time
            // only when the count is a multiple of four, so 8 points give 2 quads and 6 give none.
            return new XfdfSquiggly
            {

                Color = SquigglyXml.GetString("color"),
                Coords = SquigglyXml.GetString("coords"),
                Creationdate = SquigglyXml.GetString("creationdate"),
                Date = SquigglyXml.GetString("date"),
                Flags = SquigglyXml.GetString("flags"),
                Intensity = SquigglyXml.GetString("intensity"),
                IT = SquigglyXml.GetString("IT"),
                Name = SquigglyXml.GetString("name"),
                Opacity = SquigglyXml.GetString("opacity"),
                Page = SquigglyXml.GetInt("page"),
                Rect = SquigglyXml.GetString("rect"),
                Rotation = SquigglyXml.GetString("rotation"),
                Style = SquigglyXml.GetString("style"),
                Subject = SquigglyXml.GetString("subject"),
                Title = SquigglyXml.GetString("title"),
                Width = SquigglyXml.GetString("width"),
            };
        }

        /// <summary>
        /// Rotation is read in CreateFromXml and written here, so it is kept on save.
        /// </summary>
        public XElement CreateXml(XfdfSquiggly Squiggly)
        {
            var SquigglyXml = new XElement(XfdfBase.XfdfNamespace + "squiggly");

            SquigglyXml.SetValue("color", Squiggly.Color);
            // XfdfSquiggly.ExportToFdf writes /QuadPoints only when this value is non-empty.
            SquigglyXml.SetValue("coords", Squiggly.Coords);
            SquigglyXml.SetValue("creationdate", Squiggly.Creationdate);
            SquigglyXml.SetValue("date", Squiggly.Date);
            SquigglyXml.SetValue("flags", Squiggly.Flags);
            SquigglyXml.SetValue("intensity", Squiggly.Intensity);
            SquigglyXml.SetValue("IT", Squiggly.IT);
            SquigglyXml.SetValue("name", Squiggly.Name);
            SquigglyXml.SetValue("opacity", Squiggly.Opacity);
            // Page goes through EnsureSetValue, the integer counterpart of the GetInt read.
            SquigglyXml.EnsureSetValue("page", Squiggly.Page);
            SquigglyXml.SetValue("rect", Squiggly.Rect);
            SquigglyXml.SetValue("rotation", Squiggly.Rotation);
            SquigglyXml.SetValue("style", Squiggly.Style);
            SquigglyXml.SetValue("subject", Squiggly.Subject);
            SquigglyXml.SetValue("title", Squiggly.Title);
            SquigglyXml.SetValue("width", Squiggly.Width);

            return SquigglyXml;
        }
    }
}
