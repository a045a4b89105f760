/*
 * Turns a set of binding sources into three byte arrays for transport: the packed entity data, its
 * string table, and a separate list of names. Entities and names are taken from the sources in the
 * same order, so the reader can pair the i-th name with the i-th unpacked entity.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using alnevan.galnelio.hub.bindingSource;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;

namespace alnevan.galnelio.hub.service
{
    public class BindingSourcePackage
    {
        public byte[] Data { get; set; }

        public byte[] Strings { get; set; }

        public byte[] Names { get; set; }

        public BindingSourcePackage() { }

        public BindingSourcePackage(IEnumerable<BindingSource> bindingSources)
        {
            packEntityData(bindingSources.Select(item => item.EntityData).ToArray(), bindingSources.Select(item => item.Name).ToArray());
        }

        private void packEntityData(EntityData[] entityDatas, string[] names)
        {
            byte[] data;
            byte[] strings;
            entityDatas.Pack(out data, out strings);
            Data = data;
            Strings = strings;

            // Names are written as a count followed by each string, which is the layout
            // ServiceCall reads back with ReadInt and then ReadString per entry.
            var ms = new MemoryStream();
            ms.WriteInt(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                ms.WriteString(names[i]);
            }
            Names = ms.ToArray();
        }
    }
}
