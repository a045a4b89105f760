/*
 * An XText node whose WriteTo emits Value through WriteRaw, so its text is written without
 * escaping.
 */
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.xelement
{
    public class XRaw : XText
    {
        public XRaw(string text) : base(text) { }
        public XRaw(XText text) : base(text) { }

        public override void WriteTo(XmlWriter writer)
        {
            writer.WriteRaw(Value);
        }
    }
}
