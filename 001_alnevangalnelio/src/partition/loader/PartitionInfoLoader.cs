/*
 * Converts PartitionInfo objects to and from XML, handing the key to PartitionKeyLoader and the
 * menu to MenuLoader.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.partition.loader
{
    public class PartitionInfoLoader
    {
        /// <summary>
        /// Only direct children named PartitionKey and Menu are read. If either is missing, that
        /// property stays unset and no error is raised.
        /// </summary>
        public PartitionInfo CreateFromXml(XElement partitionInfoXml)
        {
            var partitionInfo = new PartitionInfo();
            var partitionKeyXml = partitionInfoXml.Element("PartitionKey");
            if (partitionKeyXml != null)
            {
                partitionInfo.Key = new PartitionKeyLoader().CreateFromXml(partitionKeyXml);
            }

            var menuXml = partitionInfoXml.Element("Menu");
            if (menuXml != null)
            {
                partitionInfo.Menu = new MenuLoader().CreateFromXml(menuXml);
            }

            return partitionInfo;
        }

        /// <summary>
        /// Writes Menu before PartitionKey, which is the reverse of the read order. The reader
        /// looks elements up by name, so the order does not affect a round trip, and null parts are
        /// omitted.
        /// </summary>
        public XElement CreateXml(PartitionInfo partitionInfo)
        {
            var partitionInfoXml = new XElement("PartitionInfo");
            if (partitionInfo.Menu != null)
            {
                partitionInfoXml.Add(new MenuLoader().CreateXml(partitionInfo.Menu));
            }

            if (partitionInfo.Key != null)
            {
                partitionInfoXml.Add(new PartitionKeyLoader().CreateXml(partitionInfo.Key));
            }

            return partitionInfoXml;
        }

        /// <summary>
        /// Converts only direct PartitionInfo children, in document order. An element with none of
        /// them gives an empty list.
        /// </summary>
        public List<PartitionInfo> CreateListFromXml(XElement partitionInfosXml)
        {
            return partitionInfosXml.Elements("PartitionInfo")
                .Select(CreateFromXml)
                .ToList();
        }

        /// <summary>
        /// partitionInfos must not be null, and an empty list yields an empty PartitionInfos
        /// element.
        /// </summary>
        public XElement CreateListXml(List<PartitionInfo> partitionInfos)
        {
            var xml = new XElement("PartitionInfos");
            foreach (var info in partitionInfos)
            {
                xml.Add(CreateXml(info));
            }

            return xml;
        }
    }
}
