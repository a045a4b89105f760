/*
 * Converts From entries, the sources listed in a DataSource's From section, to and from XML. The
 * element's own name carries the source type. Its other values carry the entity definition or
 * name, the alias and the partition scope. DataSourceLoader uses CreateListFromXml and
 * CreateXmlFromList for that section.
 */
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Create From from Xml
    /// </summary>
    public class FromLoader
    {
        public From CreateFromXml(XElement fromXml)
        {
            From from = new From();
            // The element name is parsed as a FromSourceType, with DataSource as the fallback. For
            // example, an element named Entity gives Entity, while a name matching no type gives
            // DataSource.
            from.Type = EnumHelper<FromSourceType>.Parse(fromXml.Name.LocalName, FromSourceType.DataSource);
            // Entity and LookupList read EntityDef; every other type, including the fallback,
            // reads Name instead. Whichever field is not read stays as the new From set it.
            switch (from.Type)
            {
                case FromSourceType.Entity:
                case FromSourceType.LookupList:
                    from.EntityDef = fromXml.GetString(DataSourceXml.EntityDef, string.Empty);
                    from.Alias = fromXml.GetString(DataSourceXml.Alias, string.Empty);
                    from.PartitionScope = fromXml.GetString(DataSourceXml.PartitionScope, string.Empty);
                    break;
                default:
                    from.Name = fromXml.GetString(DataSourceXml.Name, string.Empty);
                    from.Alias = fromXml.GetString(DataSourceXml.Alias, string.Empty);
                    from.PartitionScope = fromXml.GetString(DataSourceXml.PartitionScope, string.Empty);
                    break;
            }

            return from;
        }

        public XElement CreateXml(From from)
        {
            // The type becomes the element name, which CreateFromXml parses back into the type.
            XElement fromXml = new XElement(from.Type.ToString());
            // EntityDef, Alias and Name are each written as attributes only when non-empty, while
            // PartitionScope is passed to SetValue without any check.
            if (!string.IsNullOrEmpty(from.EntityDef))
            {
                fromXml.SetAttributeValue(DataSourceXml.EntityDef, from.EntityDef);
            }
            if (!string.IsNullOrEmpty(from.Alias))
            {
                fromXml.SetAttributeValue(DataSourceXml.Alias, from.Alias);
            }
            if (!string.IsNullOrEmpty(from.Name))
            {
                fromXml.SetAttributeValue(DataSourceXml.Name, from.Name);
            }
            fromXml.SetValue(DataSourceXml.PartitionScope, from.PartitionScope);
            return fromXml;
        }

        public XElement CreateListXml(IEnumerable<From> froms)
        {
            // Always uses the fixed element name From, whereas CreateXmlFromList takes the parent
            // name from the caller.
            return new XElement("From", froms.Select(CreateXml));
        }

        public List<From> CreateListFromXml(XElement parentXml)
        {
            // Every child element is read, whatever its name, and its name decides the type.
            return parentXml.Elements().Select(CreateFromXml).ToList();
        }

        public XElement CreateXmlFromList(IEnumerable<From> froms, XName parentElementName)
        {
            XElement fromsXml = new XElement(parentElementName);
            foreach (From from in froms)
            {
                fromsXml.Add(CreateXml(from));
            }
            return fromsXml;
        }
    }
}
