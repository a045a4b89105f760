/*
 * Holds an XML fragment as text in Value, filling it from an XElement and parsing it back into an
 * element on demand.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.xml
{
    public class XmlData
    {
        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public XmlData()
        {
        }

        public XmlData(XmlData xmlData)
        {
            this.Value = xmlData.Value;
        }


        public XmlData(XElement xml)
        {
            LoadXml(xml);
        }

        public XElement ToXml()
        {
            if (string.IsNullOrEmpty(Value))
            {
                return null;
            }

            // Each call parses anew and returns a separate element, and malformed text throws an
            // XmlException.
            return XElement.Parse(Value);
        }

        public void LoadXml(XElement xml)
        {
            Value = xml.ToString();
        }
    }
}
