/*
 * Converts DomainUserData to and from a "DomainUserData" element holding a "DataKey" value and an
 * optional "DataXml" wrapper around one payload element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    internal class DomainUserDataLoader
    {
        public DomainUserData CreateFromXml(XElement domainUserDataXml)
        {
            DomainUserData domainUserData = new DomainUserData();
            domainUserData.DataKey = domainUserDataXml.GetString("DataKey");
            XElement dataXml = domainUserDataXml.Element("DataXml");
            if (dataXml != null)
            {
                // Only the first child of "DataXml" is kept; an empty wrapper gives a null
                // DataXml, and a missing wrapper leaves it as constructed.
                domainUserData.DataXml = dataXml.Elements().FirstOrDefault();
            }

            return domainUserData;
        }

        public XElement CreateXml(DomainUserData domainUserData)
        {
            XElement domainUserDataXml = new XElement("DomainUserData");

            domainUserDataXml.SetValue("DataKey", domainUserData.DataKey);
            // Without a payload, no "DataXml" wrapper is written, so reading it back gives no
            // payload either.
            if (domainUserData.DataXml != null)
            {
                var dataXml = new XElement("DataXml");
                dataXml.Add(domainUserData.DataXml);
                domainUserDataXml.Add(dataXml);
            }

            return domainUserDataXml;
        }
    }
}
