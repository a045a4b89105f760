using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class StrikeoutLoader
    {
        public XfdfStrikeout CreateFromXml(XElement StrikeoutXml)
        {
            var Strikeout = new XfdfStrikeout();

            Strikeout.Color = StrikeoutXml.GetString("color");
            Strikeout.Coords = StrikeoutXml.GetString("coords");
            Strikeout.Creationdate = StrikeoutXml.GetString("creationdate");
            Strikeout.Date = StrikeoutXml.GetString("date");
            Strikeout.Flags = StrikeoutXml.GetString("flags");
            Strikeout.Intensity = StrikeoutXml.GetString("intensity");
            Strikeout.IT = StrikeoutXml.GetString("IT");
            Strikeout.Name = StrikeoutXml.GetString("name");
            Strikeout.Opacity = StrikeoutXml.GetString("opacity");
            Strikeout.Page = StrikeoutXml.GetInt("page");
            Strikeout.Rect = StrikeoutXml.GetString("rect");
            Strikeout.Rotation = StrikeoutXml.GetString("rotation");
            Strikeout.Style = StrikeoutXml.GetString("style");
            Strikeout.Subject = StrikeoutXml.GetString("subject");
            Strikeout.Title = StrikeoutXml.GetString("title");
            Strikeout.Width = StrikeoutXml.GetString("width");

            return Strikeout;
        }

        public XElement CreateXml(XfdfStrikeout Strikeout)
        {
            var StrikeoutXml = new XElement(XfdfBase.XfdfNamespace + "strikeout");

            StrikeoutXml.SetValue("color", Strikeout.Color);
            StrikeoutXml.SetValue("coords", Strikeout.Coords);
            StrikeoutXml.SetValue("creationdate", Strikeout.Creationdate);
            StrikeoutXml.SetValue("date", Strikeout.Date);
            StrikeoutXml.SetValue("flags", Strikeout.Flags);
            StrikeoutXml.SetValue("intensity", Strikeout.Intensity);
            StrikeoutXml.SetValue("IT", Strikeout.IT);
            StrikeoutXml.SetValue("name", Strikeout.Name);
            StrikeoutXml.SetValue("opacity", Strikeout.Opacity);
            StrikeoutXml.EnsureSetValue("page", Strikeout.Page);
            StrikeoutXml.SetValue("rect", Strikeout.Rect);
            StrikeoutXml.SetValue("rotation", Strikeout.Rotation);
            StrikeoutXml.SetValue("style", Strikeout.Style);
            StrikeoutXml.SetValue("subject", Strikeout.Subject);
            StrikeoutXml.SetValue("title", Strikeout.Title);
            StrikeoutXml.SetValue("width", Strikeout.Width);


#if DEBUG
            System.Diagnostics.Debug.WriteLine(StrikeoutXml);
#endif
            return StrikeoutXml;
        }
    }
}
