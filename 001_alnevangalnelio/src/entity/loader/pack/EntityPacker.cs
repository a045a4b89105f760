using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.service;

namespace alnevan.galnelio.entity.loader.pack
{
    /// <summary>
    /// Packs an entity set into a data block and a strings table, and back. The data block is the
    /// format version followed by the set's unpacked XML, in which every attribute value and text
    /// is replaced by its index in the strings table; the table holds each distinct string once,
    /// UTF-8, separated by a zero byte.
    /// </summary>
    public static class EntityPacker
    {
        private const char Separator = '\0';

        public static void Pack(EntitySet entitySet, out byte[] data, out byte[] strings)
        {
            XElement xml;
            // Packing is switched off while the set is written, so its entities are written in full.
            using (new ServiceOptionsScope(new ServiceOptions(true, true)))
            {
                xml = new EntitySetLoader().CreateXml(entitySet);
            }

            var table = new List<string>();
            var indexes = new Dictionary<string, int>();
            Func<string, string> index = value =>
            {
                if (!indexes.TryGetValue(value, out int i))
                {
                    i = table.Count;
                    indexes[value] = i;
                    table.Add(value);
                }
                return i.ToString();
            };

            foreach (XElement element in xml.DescendantsAndSelf())
            {
                foreach (XAttribute attribute in element.Attributes())
                {
                    attribute.Value = index(attribute.Value);
                }
                foreach (XText text in element.Nodes().OfType<XText>())
                {
                    text.Value = index(text.Value);
                }
            }

            using (var stream = new MemoryStream())
            {
                stream.WriteByte((byte)Version.One);
                byte[] body = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
                stream.Write(body, 0, body.Length);
                data = stream.ToArray();
            }
            strings = Encoding.UTF8.GetBytes(string.Join(Separator.ToString(), table) + Separator);
        }

        public static EntitySet Unpack(byte[] data, byte[] strings)
        {
            if (data == null || data.Length == 0 || data[0] != (byte)Version.One)
            {
                throw new InvalidDataException("Unknown entity pack format.");
            }

            string[] table = Encoding.UTF8.GetString(strings).Split(Separator);
            XElement xml = XElement.Parse(Encoding.UTF8.GetString(data, 1, data.Length - 1));
            foreach (XElement element in xml.DescendantsAndSelf())
            {
                foreach (XAttribute attribute in element.Attributes())
                {
                    attribute.Value = table[int.Parse(attribute.Value)];
                }
                foreach (XText text in element.Nodes().OfType<XText>())
                {
                    text.Value = table[int.Parse(text.Value)];
                }
            }

            using (new ServiceOptionsScope(new ServiceOptions(true, true)))
            {
                return new EntitySetLoader().CreateFromXml(xml);
            }
        }
    }
}
