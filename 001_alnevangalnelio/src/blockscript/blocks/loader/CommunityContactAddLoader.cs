/*
 * Reads and writes the XML form of a CommunityContactAdd block, adding one ContactKey value to
 * what the base BlockLoader handles. The constructor registers the single and list element names,
 * createNew supplies an empty block, and the two overrides copy ContactKey in each direction.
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
	public class CommunityContactAddLoader : BlockLoader
	{
		public static class CommunityContactAddXml
		{
			public const string CommunityContactAdd = "CommunityContactAdd";
			public const string CommunityContactAdds = "CommunityContactAdds";
			public const string ContactKey = "ContactKey";
		}

		public CommunityContactAddLoader() : base(CommunityContactAddXml.CommunityContactAdd, CommunityContactAddXml.CommunityContactAdds)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// The block passed in must be a CommunityContactAdd, since any other type makes the as
			// cast return null and the next assignment throw.
			base.createFromXml(blockXml, block);

			(block as CommunityContactAdd).ContactKey = blockXml.GetString(CommunityContactAddXml.ContactKey);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var group = (block as CommunityContactAdd);
			blockXml.SetValue(CommunityContactAddXml.ContactKey, group.ContactKey);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new CommunityContactAdd();
		}
	}
}
