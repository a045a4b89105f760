/*
 * Converts an EntityUpdate block to and from XML. Apart from the base block data, its only content
 * is an optional Entity child handled by a static EntityLoader created once for all instances.
 * Reading converts the Entity child when it exists, and writing appends the converted entity only
 * when the property is set.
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
	public class EntityUpdateLoader : BlockLoader
	{
		public static class EntityUpdateXml
		{
			public const string EntityUpdate = "EntityUpdate";
			public const string EntityUpdates = "EntityUpdates";
			public const string Entity = "Entity";
		}

		private static EntityLoader _entityLoader;
		static EntityUpdateLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public EntityUpdateLoader() : base(EntityUpdateXml.EntityUpdate, EntityUpdateXml.EntityUpdates)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as EntityUpdate;
			var entityXml = blockXml.Element(EntityUpdateXml.Entity);
			// A missing Entity child is not an error: the block simply keeps the Entity value it
			// was constructed with.
			if (entityXml != null)
			{
				newBlock.Entity = _entityLoader.CreateFromXml(entityXml);
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as EntityUpdate;
			if (newBlock.Entity != null)
			{
				blockXml.Add(_entityLoader.CreateXml(newBlock.Entity));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new EntityUpdate();
		}
	}
}
