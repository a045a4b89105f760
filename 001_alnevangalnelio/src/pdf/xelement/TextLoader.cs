using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class TextLoader
    {

        public XfdfText CreateFromXml(XElement textXml)
        {
            var text = new XfdfText();

            #region TEXT NODE
            text.Color = textXml.GetString("color");
            text.Creationdate = textXml.GetString("creationdate");
            text.Date = textXml.GetString("date");
            text.Flags = textXml.GetString("flags");
            text.Icon = textXml.GetString("icon");
            text.Name = textXml.GetString("name");
            text.Opacity = textXml.GetString("opacity");
            text.Page = textXml.GetInt("page");
            text.Rect = textXml.GetString("rect");
            text.Subject = textXml.GetString("subject");
            text.Title = textXml.GetString("title");
            text.Contents = textXml.GetChildElementInnerContent(XfdfBase.XfdfNamespace + "contents");
            #endregion

            var popupXml = textXml.Element(XfdfBase.XfdfNamespace + "popup");

            #region POPUP NODE

            text.PopupDateString = popupXml?.GetString("date");
            text.PopupRectString = popupXml?.GetString("rect");
            #endregion

            return text;
        }



        public XElement CreateXml(XfdfText text)
        {
            var textXml = new XElement(XfdfBase.XfdfNamespace + "text");

            #region TEXT NODE
            textXml.SetValue("color", text.Color);
            textXml.SetValue("creationdate", text.Creationdate);
            textXml.SetValue("date", text.Date);
            textXml.SetValue("flags", text.Flags);
            textXml.SetValue("icon", text.Icon);
            textXml.SetValue("name", text.Name);
            textXml.SetValue("opacity", text.Opacity);
            textXml.EnsureSetValue("page", text.Page);
            textXml.SetValue("rect", text.Rect);
            textXml.SetValue("subject", text.Subject);
            textXml.SetValue("title", text.Title);
            textXml.SetChildElementInnerContent(XfdfBase.XfdfNamespace + "contents", text.Contents);
            #endregion

            #region POPUP NODE
            var popupXml = new XElement(XfdfBase.XfdfNamespace + "popup");
            popupXml.SetValue("date", text.PopupDateString);
            popupXml.SetValue("rect", text.PopupRectString);

            textXml.Add(popupXml);

            #endregion

#if DEBUG
            System.Diagnostics.Debug.WriteLine(textXml);
#endif
            return textXml;
        }
    }
}
