/*
 * Maps DomainDataModel to XML and back for LoaderBase. Each typed value (boolean, integer, string,
 * XML) becomes a child element alongside the name, key and data type.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    public class DomainDataLoader : LoaderBase<DomainDataModel>
    {
        public DomainDataLoader() : base("DomainData", "DomainDatas")
        {
        }
        protected override void createFromXml(System.Xml.Linq.XElement domainDataXml, DomainDataModel domainData)
        {
            domainData.DataType = domainDataXml.GetString("DataType");
            domainData.Key = domainDataXml.GetString("Key");
            domainData.Name = domainDataXml.GetString("Name");
            domainData.ValueBoolean = domainDataXml.GetBool("ValueBoolean");
            domainData.ValueInt = domainDataXml.GetLong("ValueInt");
            domainData.ValueString = domainDataXml.GetString("ValueString");
            // ValueXml is stored as a string made by ToString and parsed back only when non-empty.
            // When it is empty or missing, domainData.ValueXml is not assigned. Malformed text
            // makes XElement.Parse throw.
            string valueXmlString = domainDataXml.GetString("ValueXml");

            if (! string.IsNullOrEmpty(valueXmlString))
            {
                domainData.ValueXml = System.Xml.Linq.XElement.Parse(valueXmlString);
            }
        }
        protected override void createXml(DomainDataModel domainData, System.Xml.Linq.XElement domainDataXml)
        {
            domainDataXml.SetValue("DataType", domainData.DataType, null);
            domainDataXml.SetValue("Key", domainData.Key, null);
            domainDataXml.SetValue("Name", domainData.Name, null);
            domainDataXml.SetValue("ValueBoolean", domainData.ValueBoolean, false);
            domainDataXml.SetValue("ValueInt", domainData.ValueInt, 0);
            domainDataXml.SetValue("ValueString", domainData.ValueString, null);

            // A null ValueXml writes no element, and the empty check in createFromXml covers that
            // case on reading.
            if (domainData.ValueXml != null)
            {
                domainDataXml.SetValue("ValueXml", domainData.ValueXml.ToString(), null);
            }
        }
    }
}
