/*
 * Maps PartitionTreeItem objects to and from XML by filling in the two hooks of LoaderBase. The
 * constructor passes PartitionTreeItem and PartitionTreeItems to the base as its element names.
 * createFromXml copies values from an element onto an item, and createXml copies them back onto an
 * element, both through the GetX and SetValue helpers.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.partition.loader
{
    public class PartitionTreeItemLoader : LoaderBase<PartitionTreeItem>
    {
        static readonly EntityKeyLoader entityKeyLoader = new EntityKeyLoader();

        public PartitionTreeItemLoader() : base("PartitionTreeItem", "PartitionTreeItems") { }

        /// <summary>
        /// Fills an existing item in place and reads twelve of its properties. The properties not
        /// listed here are left as the item already has them.
        /// </summary>
        protected override void createFromXml(XElement partitionTreeItemXml, PartitionTreeItem partitionTreeItem)
        {
            partitionTreeItem.ParentPartitionId = partitionTreeItemXml.GetLong("ParentPartitionId");
            partitionTreeItem.IsActive = partitionTreeItemXml.GetBool("IsActive");
            partitionTreeItem.Id = partitionTreeItemXml.GetLong("Id");
            // PartitionType falls back to DomainPartition, the same value createXml passes as its
            // default, so reading and writing stay in step.
            partitionTreeItem.PartitionType = partitionTreeItemXml.GetEnum("PartitionType", data.PartitionScope.DomainPartition);
            partitionTreeItem.ParentAppName = partitionTreeItemXml.GetString("ParentAppName");
            partitionTreeItem.EntityDefName = partitionTreeItemXml.GetString("EntityDefName");
            partitionTreeItem.UnqualifiedEntityDefName = partitionTreeItemXml.GetString("UnqualifiedEntityDefName");
            partitionTreeItem.CreatedDateTime = partitionTreeItemXml.GetDateTime("CreatedDateTime");
            partitionTreeItem.AppName = partitionTreeItemXml.GetString("AppName");
            partitionTreeItem.Name = partitionTreeItemXml.GetString("Name");
            partitionTreeItem.Number = partitionTreeItemXml.GetString("Number");
            partitionTreeItem.DomainShareId = partitionTreeItemXml.GetGuid("DomainShareId");
        }

        /// <summary>
        /// Writes the same twelve properties that createFromXml reads, so a round trip keeps them.
        /// </summary>
        protected override void createXml(PartitionTreeItem partitionTreeItem, XElement partitionTreeItemXml)
        {
            partitionTreeItemXml.SetValue("ParentPartitionId", partitionTreeItem.ParentPartitionId);
            partitionTreeItemXml.SetValue("IsActive", partitionTreeItem.IsActive);
            partitionTreeItemXml.SetValue("Id", partitionTreeItem.Id);
            // The enum is written by name, and the DomainPartition name goes in as the third
            // argument, matching the fallback in createFromXml.
            partitionTreeItemXml.SetValue("PartitionType", partitionTreeItem.PartitionType.ToString(), data.PartitionScope.DomainPartition.ToString());
            partitionTreeItemXml.SetValue("ParentAppName", partitionTreeItem.ParentAppName);
            partitionTreeItemXml.SetValue("EntityDefName", partitionTreeItem.EntityDefName);
            partitionTreeItemXml.SetValue("UnqualifiedEntityDefName", partitionTreeItem.UnqualifiedEntityDefName);
            partitionTreeItemXml.SetValue("CreatedDateTime", partitionTreeItem.CreatedDateTime);
            partitionTreeItemXml.SetValue("AppName", partitionTreeItem.AppName);
            partitionTreeItemXml.SetValue("Name", partitionTreeItem.Name);
            partitionTreeItemXml.SetValue("Number", partitionTreeItem.Number);
            partitionTreeItemXml.SetValue("DomainShareId", partitionTreeItem.DomainShareId);
            partitionTreeItemXml.SetValue("ParentPartitionId", partitionTreeItem.ParentPartitionId);
        }
    }
}
