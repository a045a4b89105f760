/*
 * Maps a GroupMemberAdd block to XML with two strings, a ContactKey and a GroupName, on top of the
 * base block data. createNew supplies the empty block that createFromXml fills, and createXml
 * writes the same two names back, so a block round-trips through these two methods.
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
	public class GroupMemberAddLoader : BlockLoader
	{
		public static class GroupMemberAddXml
		{
			public const string ContactKey = "ContactKey";
			public const string GroupMemberAdd = "GroupMemberAdd";
			public const string GroupMemberAdds = "GroupMemberAdds";
			public const string GroupName = "GroupName";
		}

		private static EntityLoader _entityLoader;
		static GroupMemberAddLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public GroupMemberAddLoader() : base(GroupMemberAddXml.GroupMemberAdd, GroupMemberAddXml.GroupMemberAdds)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// The block argument must be a GroupMemberAdd, since both assignments cast with as and
			// another type would give null and throw.
			base.createFromXml(blockXml, block);

			(block as GroupMemberAdd).ContactKey = blockXml.GetString(GroupMemberAddXml.ContactKey);
			(block as GroupMemberAdd).GroupName = blockXml.GetString(GroupMemberAddXml.GroupName);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var group = (block as GroupMemberAdd);
			blockXml.SetValue(GroupMemberAddXml.ContactKey, group.ContactKey);
			blockXml.SetValue(GroupMemberAddXml.GroupName, group.GroupName);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GroupMemberAdd();
		}
	}
}
