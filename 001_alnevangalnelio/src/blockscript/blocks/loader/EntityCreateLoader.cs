/*
 * Serializes an EntityCreate block: two strings, OutputId and PartitionIdInput, and an optional
 * nested Entity handled by a shared EntityLoader. On load the base loader runs first, then the
 * strings are read, and the Entity child is converted only if it is present. Saving mirrors that
 * order and appends the entity element last.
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
	public class EntityCreateLoader : BlockLoader
	{
		public static class EntityCreateXml
		{
			public const string EntityCreate = "EntityCreate";
			public const string EntityCreates = "EntityCreates";
			public const string Entity = "Entity";
			public const string OutputId = "OutputId";
			public const string PartitionIdInput = "PartitionIdInput";
			
		}

		/// <summary>
		/// Because the field is static, one EntityLoader created with a null argument serves all
		/// EntityCreateLoader instances.
		/// </summary>
		private static EntityLoader _entityLoader;
		static EntityCreateLoader()
		{
			_entityLoader = new EntityLoader(null);
		}
		public EntityCreateLoader() : base(EntityCreateXml.EntityCreate, EntityCreateXml.EntityCreates)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as EntityCreate;
			newBlock.OutputId = blockXml.GetString(EntityCreateXml.OutputId);
			newBlock.PartitionIdInput = blockXml.GetString(EntityCreateXml.PartitionIdInput);
			var entityXml = blockXml.Element(EntityCreateXml.Entity);
			// When the Entity child is absent, the property is left as the new block was
			// constructed.
			if (entityXml != null)
			{
				newBlock.Entity = _entityLoader.CreateFromXml(entityXml);
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as EntityCreate;
			blockXml.SetValue(EntityCreateXml.OutputId, newBlock.OutputId);
			blockXml.SetValue(EntityCreateXml.PartitionIdInput, newBlock.PartitionIdInput);
			// A null Entity emits no child, which matches the presence check on load.
			if (newBlock.Entity != null)
			{
				blockXml.Add(_entityLoader.CreateXml(newBlock.Entity));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new EntityCreate();
		}
	}
}
