/*
 * Converts a CompanyProfileUpdate block to and from XML, where its only own data is an optional
 * Entity stored as a nested element. One EntityLoader, built once in the static constructor and
 * shared by every instance of this loader, converts the entity in both directions after the base
 * loader has handled the common block data.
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
	public class CompanyProfileUpdateLoader : BlockLoader
	{
		public static class CompanyProfileUpdateXml
		{
			public const string CompanyProfileUpdate = "CompanyProfileUpdate";
			public const string CompanyProfileUpdates = "CompanyProfileUpdates";
			public const string Entity = "Entity";
		}

		private static EntityLoader _entityLoader;
		static CompanyProfileUpdateLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public CompanyProfileUpdateLoader() : base(CompanyProfileUpdateXml.CompanyProfileUpdate, CompanyProfileUpdateXml.CompanyProfileUpdates)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as CompanyProfileUpdate;
			var entityXml = blockXml.Element(CompanyProfileUpdateXml.Entity);
			// With no Entity child, the property keeps whatever value the new block was created
			// with.
			if (entityXml != null)
			{
				newBlock.Entity = _entityLoader.CreateFromXml(entityXml);
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as CompanyProfileUpdate;
			// A null Entity writes no child, and reading it back only finds the entity if the
			// element EntityLoader produces is named Entity, as the lookup in createFromXml
			// expects.
			if (newBlock.Entity != null)
			{
				blockXml.Add(_entityLoader.CreateXml(newBlock.Entity));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new CompanyProfileUpdate();
		}
	}
}
