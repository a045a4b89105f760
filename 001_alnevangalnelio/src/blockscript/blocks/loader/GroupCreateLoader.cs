/*
 * Reads and writes a GroupCreate block, holding a partition input, a label and a name as strings
 * under the names in the nested Xml class. The base loader handles common block data first, then
 * each string is copied across unchanged.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
	public class GroupCreateLoader : BlockLoader
	{
		public static class Xml
		{
			public const string GroupCreate = "GroupCreate";
			public const string GroupCreates = "GroupCreate";
			public const string Name = "Name";
			public const string Label = "Label";
			public const string PartitionIdInput = "PartitionIdInput";
		}

		public GroupCreateLoader() : base(Xml.GroupCreate, Xml.GroupCreates)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// The block must be a GroupCreate, because the as casts below give null for any other
			// type and the assignments then throw.
			base.createFromXml(blockXml, block);

			(block as GroupCreate).PartitionIdInput = blockXml.GetString(Xml.PartitionIdInput);
			(block as GroupCreate).Label = blockXml.GetString(Xml.Label);
			(block as GroupCreate).Name = blockXml.GetString(Xml.Name);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var group = (block as GroupCreate);
			blockXml.SetValue(Xml.PartitionIdInput, group.PartitionIdInput);
			blockXml.SetValue(Xml.Label, group.Label);
			blockXml.SetValue(Xml.Name, group.Name);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GroupCreate();
		}
	}
}
