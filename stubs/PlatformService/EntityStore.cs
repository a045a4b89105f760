// Stand-in for the galnelio platform service: only what the requests of 001's services need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace PlatformService
{
    /// <summary>
    /// Keeps the entity records of the requests' Saves sections, per domain and entity def, and
    /// answers their Gets sections. A save gives a record without a Key/@Id its Id and answers
    /// with the saved set; a get answers the records of its DataSource's From entity whose Id or
    /// attributes equal its Where values, one page of them. Records come packed (EntityPacker:
    /// the version byte and the set's XML with each value an index into the strings table) or
    /// plain, and go back plain.
    /// </summary>
    public class EntityStore
    {
        private readonly Dictionary<string, List<XElement>> _records = new Dictionary<string, List<XElement>>();

        public XElement Save(string domainKey, XElement save, Func<long> newId)
        {
            var result = new XElement("Save", new XAttribute("Id", (string)save.Attribute("Id") ?? ""));
            var set = Unpack(save.Element("EntitySet"));
            var saved = set?.Element("Entities")?.Elements("Entity").ToList() ?? new List<XElement>();
            foreach (var entity in saved)
            {
                // Reference ids number the entities of one request only.
                entity.SetAttributeValue("ReferenceId", null);
                var key = entity.Element("Key") ?? new XElement("Key");
                if (key.Parent == null)
                {
                    entity.AddFirst(key);
                }
                if ((long?)key.Attribute("Id") is null or 0)
                {
                    key.SetAttributeValue("Id", newId());
                }
                var records = Records(domainKey, (string)entity.Attribute("EntityDef"));
                records.RemoveAll(r => Id(r) == Id(entity));
                records.Add(new XElement(entity));
            }
            foreach (var removed in set?.Element("Remove")?.Elements("Entity") ?? Enumerable.Empty<XElement>())
            {
                Records(domainKey, (string)removed.Attribute("EntityDef")).RemoveAll(r => Id(r) == Id(removed));
            }
            result.Add(Set(saved, 1, saved.Count, saved.Count));
            return result;
        }

        public XElement Get(string domainKey, XElement get)
        {
            var result = new XElement("Get", new XAttribute("Id", (string)get.Attribute("Id") ?? ""));
            var dataSource = get.Element("DataSource");
            var from = dataSource?.Element("From")?.Elements("Entity").FirstOrDefault();
            var where = dataSource?.Element("Where")?.Elements().ToList() ?? new List<XElement>();
            if (from == null || where.Any(c => c.Name != "Attribute" || c.Elements().Count() != 1 || c.Elements().Single().Name != "Equals"))
            {
                result.Add(Wire.Error("Not served", "The platform stand-in serves gets of one entity, where attributes equal values."));
                return result;
            }

            var found = Records(domainKey, ((string)from.Attribute("EntityDef")).TrimEnd('*'))
                .Where(r => where.All(c => Value(r, ((string)c.Attribute("Name")).Replace("*", "")) == c.Elements().Single().Value))
                .ToList();
            var criteria = get.Element("Criteria");
            var page = Math.Max(1, (int?)criteria?.Attribute("Page") ?? 1);
            var pageSize = Math.Max(1, (int?)criteria?.Attribute("PageSize") ?? 100);
            var records = found.Skip((page - 1) * pageSize).Take(pageSize).Select(r => new XElement(r)).ToList();
            result.Add(new XAttribute("DataSource", (string)dataSource.Attribute("Name") ?? ""), Set(records, page, pageSize, found.Count));
            return result;
        }

        private List<XElement> Records(string domainKey, string entityDef)
        {
            var name = domainKey + "/" + entityDef;
            return _records.TryGetValue(name, out var records) ? records : _records[name] = new List<XElement>();
        }

        private static string Id(XElement entity)
        {
            return (string)entity.Element("Key")?.Attribute("Id");
        }

        /// <summary>The value of "Alias.Attribute" in a record: its Key's Id or PartitionId, or the attribute of that name.</summary>
        private static string Value(XElement record, string name)
        {
            var field = name.Substring(name.IndexOf('.') + 1);
            return field is "Id" or "PartitionId"
                ? (string)record.Element("Key")?.Attribute(field) ?? "0"
                : record.Element("Attributes")?.Elements("Attribute").FirstOrDefault(a => (string)a.Attribute("Name") == name)?.Value;
        }

        private static XElement Set(List<XElement> entities, long page, long pageSize, long total)
        {
            return new XElement("EntitySet", new XElement("Entities",
                new XAttribute("Page", page), new XAttribute("PageSize", pageSize),
                new XAttribute("PageRecords", entities.Count), new XAttribute("TotalRecords", total),
                entities));
        }

        /// <summary>The set as plain XML, unpacked where it came packed.</summary>
        private static XElement Unpack(XElement set)
        {
            var pack = (string)set?.Attribute("Pack");
            if (string.IsNullOrEmpty(pack))
            {
                return set;
            }
            var data = Convert.FromBase64String(pack);
            var strings = Encoding.UTF8.GetString(Convert.FromBase64String((string)set.Attribute("Strings"))).Split('\0');
            var xml = XElement.Parse(Encoding.UTF8.GetString(data, 1, data.Length - 1));
            foreach (var element in xml.DescendantsAndSelf())
            {
                foreach (var attribute in element.Attributes())
                {
                    attribute.Value = strings[int.Parse(attribute.Value)];
                }
                foreach (var text in element.Nodes().OfType<XText>())
                {
                    text.Value = strings[int.Parse(text.Value)];
                }
            }
            return xml;
        }
    }
}
