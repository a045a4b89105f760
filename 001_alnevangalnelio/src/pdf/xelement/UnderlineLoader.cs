/*
 * Converts between an XFDF underline element and an XfdfUnderline object. CreateFromXml reads
 * sixteen named values, all as strings except page, which is read as an int. CreateXml builds a
 * fresh underline element in XfdfNamespace and writes the same sixteen names back from the object.
 * The two methods share no state, so each call stands alone.
 */
using System;
using System.Text;
using System.Xml.Linq;
using static alnevan.galnelio.pdf.xelement.XfdfBase;
using static alnevan.galnelio.pdf.xelement.PdfXDocExtensions;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class UnderlineLoader
    {
        /// <summary>
        /// Nothing is validated or parsed here: coords, rect, dates and the other string values are
        /// kept as text, and missing values become whatever GetString and GetInt return.
        /// </summary>
        public XfdfUnderline CreateFromXml(XElement UnderlineXml)
        {
            XfdfUnderline xfdfUnderline = new XfdfUnderline
            {
                Color = UnderlineXml.GetString("color"),
                Coords = UnderlineXml.GetString("coords"),
                Creationdate = UnderlineXml.GetString("creationdate"),
                Date = UnderlineXml.GetString("date"),
                Flags = UnderlineXml.GetString("flags"),
                Intensity = UnderlineXml.GetString("intensity"),
                IT = UnderlineXml.GetString("IT"),
                Name = UnderlineXml.GetString("name"),
                Opacity = UnderlineXml.GetString("opacity"),
                Page = UnderlineXml.GetInt("page"),
                Rect = UnderlineXml.GetString("rect"),
                Rotation = UnderlineXml.GetString("rotation"),
                Style = UnderlineXml.GetString("style"),
                Subject = UnderlineXml.GetString("subject"),
                Title = UnderlineXml.GetString("title"),
                Width = UnderlineXml.GetString("width")
            };
            return xfdfUnderline;
        }

        /// <summary>
        /// Rotation is read by CreateFromXml and written here, so a load then save round
        /// trip keeps that attribute.
        /// </summary>
        public XElement CreateXml(XfdfUnderline Underline)
        {
            XElement outXml = new XElement(XfdfNamespace + "underline");

            outXml.SetValue("color", Underline.Color);
            outXml.SetValue("coords", Underline.Coords);
            outXml.SetValue("creationdate", Underline.Creationdate);
            outXml.SetValue("date", Underline.Date);
            outXml.SetValue("flags", Underline.Flags);
            outXml.SetValue("intensity", Underline.Intensity);
            // IT is spelled in upper case here and in CreateFromXml. XML names are case-sensitive,
            // so both spellings must change together.
            outXml.SetValue("IT", Underline.IT);
            outXml.SetValue("name", Underline.Name);
            outXml.SetValue("opacity", Underline.Opacity);
            // page is the only field written through EnsureSetValue rather than SetValue, matching
            // the int that CreateFromXml reads with GetInt.
            outXml.EnsureSetValue("page", Underline.Page);
            outXml.SetValue("rect", Underline.Rect);
            outXml.SetValue("rotation", Underline.Rotation);
            outXml.SetValue("style", Underline.Style);
            outXml.SetValue("subject", Underline.Subject);
            outXml.SetValue("title", Underline.Title);
            outXml.SetValue("width", Underline.Width);

            return outXml;
        }
    }
}
