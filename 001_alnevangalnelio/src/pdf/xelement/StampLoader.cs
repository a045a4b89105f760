using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class StampLoader
    {
        public XfdfStamp CreateFromXml(XElement stampXml)
        {
            var stamp = new XfdfStamp();

            stamp.Color = stampXml.GetString("color");
            stamp.Creationdate = stampXml.GetString("creationdate");
            stamp.Date = stampXml.GetString("date");
            stamp.Flags = stampXml.GetString("flags");
            stamp.Icon = stampXml.GetString("icon");
            stamp.Name = stampXml.GetString("name");
            stamp.Opacity = stampXml.GetString("opacity");
            stamp.Page = stampXml.GetInt("page");
            stamp.Rect = stampXml.GetString("rect");
            stamp.Rotation = stampXml.GetString("rotation");
            stamp.Setopacityfromstampfile = stampXml.GetString("setopacityfromstampfile");
            stamp.Stamppagerotationapplied = stampXml.GetString("stamppagerotationapplied");
            stamp.Subject = stampXml.GetString("subject");
            stamp.Title = stampXml.GetString("title");
            stamp.Appearance = stampXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "appearance");
            stamp.ImageData = stampXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "imagedata");

            return stamp;
        }

        public XElement CreateXml(XfdfStamp stamp)
        {
            var stampXml = new XElement(XfdfBase.XfdfNamespace + "stamp");

            stampXml.SetValue("color", stamp.Color);
            stampXml.SetValue("creationdate", stamp.Creationdate);
            stampXml.SetValue("date", stamp.Date);
            stampXml.SetValue("flags", stamp.Flags);
            stampXml.SetValue("icon", stamp.Icon);
            stampXml.SetValue("name", stamp.Name);
            stampXml.SetValue("opacity", stamp.Opacity);
            stampXml.EnsureSetValue("page", stamp.Page);
            stampXml.SetValue("rect", stamp.Rect);
            stampXml.SetValue("rotation", stamp.Rotation);
            stampXml.SetValue("setopacityfromstampfile", stamp.Setopacityfromstampfile);
            stampXml.SetValue("stamppagerotationapplied", stamp.Stamppagerotationapplied);
            stampXml.SetValue("subject", stamp.Subject);
            stampXml.SetValue("title", stamp.Title);
            if (!string.IsNullOrEmpty(stamp.ImageData))
            {
                stampXml.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "imagedata", stamp.ImageData);

            }
            else if (!string.IsNullOrEmpty(stamp.Appearance))
            {
                stampXml.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "appearance", stamp.Appearance);
            }

#if DEBUG
            System.Diagnostics.Debug.WriteLine(stampXml);
#endif
            return stampXml;
        }
    }
}
