/*
 * Maps an XFDF polygon element to an XfdfPolygon and back. Flat values are copied by key with
 * GetString, and page with GetInt, while the outline comes from the content of a vertices child
 * element in XfdfBase.XfdfNamespace rather than from a named value. XfdfPolygon.Points later
 * splits that text with FromSemiColonSeparatedVerticesToPoints, and ExportToFdf writes the points
 * as /Vertices, so CreateXml puts the text back into the same child element.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class PolygonLoader
    {
        public XfdfPolygon CreateFromXml(XElement polygonXml)
        {
            // Unlike the line loader, there is no dashes, head or tail here; intensity and IT are
            // read for XfdfPolygon, whose ExportToFdf puts Intensity into the /BE entry when the
            // style is cloudy.
            return new XfdfPolygon
            {

                Color = polygonXml.GetString("color"),
                Creationdate = polygonXml.GetString("creationdate"),
                Date = polygonXml.GetString("date"),
                Flags = polygonXml.GetString("flags"),
                Fillopacity = polygonXml.GetString("fillopacity"),
                Interiorcolor = polygonXml.GetString("interior-color"),
                Intensity = polygonXml.GetString("intensity"),
                IT = polygonXml.GetString("IT"),
                Name = polygonXml.GetString("name"),
                Opacity = polygonXml.GetString("opacity"),
                Page = polygonXml.GetInt("page"),
                Rect = polygonXml.GetString("rect"),
                Rotation = polygonXml.GetString("rotation"),
                Style = polygonXml.GetString("style"),
                Subject = polygonXml.GetString("subject"),
                Title = polygonXml.GetString("title"),
                Width = polygonXml.GetString("width"),
                Vertices = polygonXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "vertices"),
            };
        }

        /// <summary>
        /// Fillopacity, interior-color and rotation are read in CreateFromXml and written here,
        /// so they are kept when the polygon is saved.
        /// </summary>
        public XElement CreateXml(XfdfPolygon polygon)
        {
            var polygonXml = new XElement(XfdfBase.XfdfNamespace + "polygon");

            polygonXml.SetValue("color", polygon.Color);
            polygonXml.SetValue("creationdate", polygon.Creationdate);
            polygonXml.SetValue("date", polygon.Date);
            polygonXml.SetValue("flags", polygon.Flags);
            polygonXml.SetValue("fillopacity", polygon.Fillopacity);
            polygonXml.SetValue("interior-color", polygon.Interiorcolor);
            polygonXml.SetValue("intensity", polygon.Intensity);
            polygonXml.SetValue("IT", polygon.IT);
            polygonXml.SetValue("name", polygon.Name);
            polygonXml.SetValue("opacity", polygon.Opacity);
            polygonXml.EnsureSetValue("page", polygon.Page);
            polygonXml.SetValue("rect", polygon.Rect);
            polygonXml.SetValue("rotation", polygon.Rotation);
            polygonXml.SetValue("style", polygon.Style);
            polygonXml.SetValue("subject", polygon.Subject);
            polygonXml.SetValue("title", polygon.Title);
            polygonXml.SetValue("width", polygon.Width);
            // The child element name carries the same namespace as in CreateFromXml; written under
            // another name, the vertices would not be read back and Points would have nothing to
            // parse.
            polygonXml.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "vertices", polygon.Vertices);

            return polygonXml;
        }
    }
}
