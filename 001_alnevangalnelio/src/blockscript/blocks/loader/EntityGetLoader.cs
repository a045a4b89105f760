/*
 * Maps an EntityGet block to XML: an OutputEntity string and an optional nested Entity converted
 * by one EntityLoader shared across instances. Base block data is handled first in both
 * directions, then these fields.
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
	public class EntityGetLoader : BlockLoader
	{
		public static class EntityGetXml
		{
			public const string EntityGet = "EntityGet";
			public const string EntityGets = "EntityGets";
			public const string Entity = "Entity";
			/// <summary>
			/// The constant is named OutputEntity but its XML name is EntityOutput, so documents
			/// carry EntityOutput, and changing this value would stop saved blocks from loading
			/// that field.
			/// </summary>
			public const string OutputEntity = "EntityOutput";
		}

		private static EntityLoader _entityLoader;
		static EntityGetLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public EntityGetLoader() : base(EntityGetXml.EntityGet, EntityGetXml.EntityGets)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as EntityGet;
			newBlock.OutputEntity = blockXml.GetString(EntityGetXml.OutputEntity);
			var entityXml = blockXml.Element(EntityGetXml.Entity);
			if (entityXml != null)
			{
				newBlock.Entity = _entityLoader.CreateFromXml(entityXml);
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as EntityGet;
			blockXml.SetValue(EntityGetXml.OutputEntity, newBlock.OutputEntity);
			// A null Entity writes no child, and on load a missing child leaves Entity as the new
			// block has it.
			if (newBlock.Entity != null)
			{
				blockXml.Add(_entityLoader.CreateXml(newBlock.Entity));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new EntityGet();
		}
	}
}
