/*
 * Maps an XFDF square element to an XfdfSquare and back. CreateFromXml copies each named value
 * with GetString, and page with GetInt. CreateXml writes the same keys onto a new square element
 * in XfdfBase.XfdfNamespace. XfdfSquare itself declares only its subtype, so every property set
 * here, such as Fringe and Patternname, belongs to its base classes.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class SquareLoader
    {
        public XfdfSquare CreateFromXml(XElement squareXml)
        {
            // Squares carry fringe and the two pattern values, which the other loaders here do not
            // read, and they have no IT or intensity.
            return new XfdfSquare
            {
                Color = squareXml.GetString("color"),
                Creationdate = squareXml.GetString("creationdate"),
                Dashes = squareXml.GetString("dashes"),
                Date = squareXml.GetString("date"),
                Fillopacity = squareXml.GetString("fillopacity"),
                Flags = squareXml.GetString("flags"),
                Fringe = squareXml.GetString("fringe"),
                Interiorcolor = squareXml.GetString("interior-color"),
                Name = squareXml.GetString("name"),
                Opacity = squareXml.GetString("opacity"),
                Page = squareXml.GetInt("page"),
                Patterncolor = squareXml.GetString("patterncolor"),
                Patternname = squareXml.GetString("patternname"),
                Rect = squareXml.GetString("rect"),
                Rotation = squareXml.GetString("rotation"),
                Style = squareXml.GetString("style"),
                Subject = squareXml.GetString("subject"),
                Title = squareXml.GetString("title"),
                Width = squareXml.GetString("width"),
            };
        }

        /// <summary>
        /// Every attribute read in CreateFromXml, rotation included, is written back.
        /// </summary>
        public XElement CreateXml(XfdfSquare square)
        {
            // A new element is built on each call and nothing from the element the square was
            // loaded from is carried over, so a value with no property here is dropped on save.
            var squareXml = new XElement(XfdfBase.XfdfNamespace + "square");

            squareXml.SetValue("color", square.Color);
            squareXml.SetValue("creationdate", square.Creationdate);
            squareXml.SetValue("dashes", square.Dashes);
            squareXml.SetValue("date", square.Date);
            squareXml.SetValue("fillopacity", square.Fillopacity);
            squareXml.SetValue("flags", square.Flags);
            squareXml.SetValue("fringe", square.Fringe);
            squareXml.SetValue("interior-color", square.Interiorcolor);
            squareXml.SetValue("name", square.Name);
            squareXml.SetValue("opacity", square.Opacity);
            // Page is the integer value, so it goes through EnsureSetValue instead of SetValue.
            squareXml.EnsureSetValue("page", square.Page);
            squareXml.SetValue("patterncolor", square.Patterncolor);
            squareXml.SetValue("patternname", square.Patternname);
            squareXml.SetValue("rect", square.Rect);
            squareXml.SetValue("rotation", square.Rotation);
            squareXml.SetValue("style", square.Style);
            squareXml.SetValue("subject", square.Subject);
            squareXml.SetValue("title", square.Title);
            squareXml.SetValue("width", square.Width);

            return squareXml;
        }
    }
}
