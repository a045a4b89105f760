/*
 * Maps a RecentPartitionItem to and from XML, one child value per field, with the element names
 * gathered in the Xml class so reading and writing use the same keys. Label, Number, DomainKey and
 * Path are strings, and Id and PartitionId are longs.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.partition.loader
{
    public class RecentPartitionItemLoader : alnevan.galnelio.loader.LoaderBase<RecentPartitionItem>
    {
        /// <summary>
        /// Changing a name here changes the stored format in both directions, so XML saved under
        /// the old name would no longer match.
        /// </summary>
        public static class Xml
        {
            public const string RecentPartitionItem = "RecentPartitionItem";
            public const string RecentPartitionItems = "RecentPartitionItems";
            public const string DomainKey = "DomainKey";
            public const string Number = "Number";
            public const string Path = "Path";
            public const string Id = "Id";
            public const string Label = "Label";
            public const string PartitionId = "PartitionId";
        }

        public RecentPartitionItemLoader() : base(Xml.RecentPartitionItem, Xml.RecentPartitionItems)
        {
        }

        protected override void createFromXml(XElement recentPartitionXml, RecentPartitionItem recentPartition)
        {
            recentPartition.Label = recentPartitionXml.GetString(Xml.Label);
            recentPartition.Number = recentPartitionXml.GetString(Xml.Number);
            recentPartition.DomainKey = recentPartitionXml.GetString(Xml.DomainKey);
            recentPartition.Path = recentPartitionXml.GetString(Xml.Path);
            recentPartition.Id = recentPartitionXml.GetLong(Xml.Id);
            // -1 is both the fallback for PartitionId on read and the default argument on write,
            // so the two directions agree on it. Id gets no explicit fallback.
            recentPartition.PartitionId = recentPartitionXml.GetLong(Xml.PartitionId, -1);
        }

        protected override void createXml(RecentPartitionItem recentPartition, XElement recentPartitionXml)
        {
            recentPartitionXml.SetValue(Xml.Label, recentPartition.Label);
            recentPartitionXml.SetValue(Xml.Number, recentPartition.Number);
            recentPartitionXml.SetValue(Xml.DomainKey, recentPartition.DomainKey);
            recentPartitionXml.SetValue(Xml.Path, recentPartition.Path);
            recentPartitionXml.SetValue(Xml.Id, recentPartition.Id);
            recentPartitionXml.SetValue(Xml.PartitionId, recentPartition.PartitionId, -1L);
        }
    }
}
