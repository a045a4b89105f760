/*
 * Serializes a GroupAppPermissionSet block as XML, storing four strings for the partition input,
 * app, group and roles under names from the nested Xml class. Loading and saving each call the
 * base loader first, then copy those strings one to one, with no parsing of their contents.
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
	public class GroupAppPermissionSetLoader : BlockLoader
	{
		public static class Xml
		{
			public const string GroupAppPermissionSet = "GroupAppPermissionSet";
			public const string GroupAppPermissionSets = "GroupAppPermissionSets";
			public const string App = "App";
			public const string Group = "Group";
			public const string Roles = "Roles";
			public const string PartitionIdInput = "PartitionIdInput";
		}

		public GroupAppPermissionSetLoader() : base(Xml.GroupAppPermissionSet, Xml.GroupAppPermissionSets)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			(block as GroupAppPermissionSet).PartitionIdInput = blockXml.GetString(Xml.PartitionIdInput);
			(block as GroupAppPermissionSet).App = blockXml.GetString(Xml.App);
			(block as GroupAppPermissionSet).Group = blockXml.GetString(Xml.Group);
			(block as GroupAppPermissionSet).Roles = blockXml.GetString(Xml.Roles);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			// The local named group is the whole block cast to GroupAppPermissionSet, not a group
			// object; its Group property is one of the four strings written.
			var group = (block as GroupAppPermissionSet);
			blockXml.SetValue(Xml.PartitionIdInput, group.PartitionIdInput);
			blockXml.SetValue(Xml.App, group.App);
			blockXml.SetValue(Xml.Group, group.Group);
			// Roles is kept as one string, and any splitting into separate roles is not done here.
			blockXml.SetValue(Xml.Roles, group.Roles);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GroupAppPermissionSet();
		}
	}
}
