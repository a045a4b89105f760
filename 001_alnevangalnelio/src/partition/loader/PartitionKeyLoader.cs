/*
 * Converts PartitionKey values, which pair a domain key with a numeric id, to and from XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.partition.loader
{
    public class PartitionKeyLoader
    {
        public PartitionKey CreateFromXml(XElement partitionKeyXml)
        {
            return new PartitionKey
            {
                DomainKey = partitionKeyXml.GetString("DomainKey"),
                Id = partitionKeyXml.GetLong("Id")
            };
        }
        
        /// <summary>
        /// xmlName lets a caller give the element a name other than PartitionKey. CreateListFromXml
        /// reads only PartitionKey elements, so it skips keys written under another name.
        /// </summary>
        public XElement CreateXml(PartitionKey partitionKey, XName xmlName = null)
        {
            var xml = new XElement (xmlName ?? "PartitionKey");
            xml.SetValue ("DomainKey", partitionKey.DomainKey);
            xml.SetValue("Id", partitionKey.Id);
            
            return xml;
        }

        public List<PartitionKey> CreateListFromXml(XElement partitionKeysXml)
        {
            return partitionKeysXml.Elements("PartitionKey").Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Each key is written with the default PartitionKey name, so the list reads back with
        /// CreateListFromXml.
        /// </summary>
        public XElement CreateListXml(IEnumerable<PartitionKey> partitionKeys)
        {
            var xml = new XElement("PartitionKeys");
            foreach (var key in partitionKeys)
            {
                xml.Add (CreateXml (key));
            }
            return xml;
        }
    }
}
