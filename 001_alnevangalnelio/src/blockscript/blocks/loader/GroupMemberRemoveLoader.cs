/*
 * Converts a GroupMemberRemove block to and from XML, carrying a ContactKey string and a GroupName
 * string beyond the base block data. Loading reads both strings after the base loader's pass, and
 * saving writes them back under the same names, so the pair round-trips unchanged.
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
	public class GroupMemberRemoveLoader : BlockLoader
	{
		public static class GroupMemberRemoveXml
		{
			public const string ContactKey = "ContactKey";
			public const string GroupMemberRemove = "GroupMemberRemove";
			public const string GroupMemberRemoves = "GroupMemberRemoves";
			public const string GroupName = "GroupName";
		}

		private static EntityLoader _entityLoader;
		static GroupMemberRemoveLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public GroupMemberRemoveLoader() : base(GroupMemberRemoveXml.GroupMemberRemove, GroupMemberRemoveXml.GroupMemberRemove)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// Both assignments below cast block with as, so only a GroupMemberRemove may be
			// passed; another type would throw on the first one.
			base.createFromXml(blockXml, block);

			(block as GroupMemberRemove).ContactKey = blockXml.GetString(GroupMemberRemoveXml.ContactKey);
			(block as GroupMemberRemove).GroupName = blockXml.GetString(GroupMemberRemoveXml.GroupName);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			// The local named group is the block itself, not a group entity, and GroupName is only
			// the string stored with it.
			var group = (block as GroupMemberRemove);
			blockXml.SetValue(GroupMemberRemoveXml.ContactKey, group.ContactKey);
			blockXml.SetValue(GroupMemberRemoveXml.GroupName, group.GroupName);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GroupMemberRemove();
		}
	}
}
