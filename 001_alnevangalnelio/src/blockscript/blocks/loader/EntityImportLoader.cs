/*
 * Reads and writes an EntityImport block as XML: Definition and PartitionIdInput as strings and
 * FileData as raw bytes, on top of the base block data. No nested entity or block list is
 * involved, so each field maps one to one onto a named value.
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
	public class EntityImportLoader : BlockLoader
	{
		public static class EntityImportXml
		{
			public const string EntityImport = "EntityImport";
			public const string EntityImports = "EntityImports";
			public const string PartitionIdInput = "PartitionIdInput";
			public const string Definition = "Definition";
			public const string FileData = "FileData";
		}

		public EntityImportLoader() : base(EntityImportXml.EntityImport, EntityImportXml.EntityImports)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			(block as EntityImport).Definition = blockXml.GetString(EntityImportXml.Definition);
			(block as EntityImport).PartitionIdInput = blockXml.GetString(EntityImportXml.PartitionIdInput);
			(block as EntityImport).FileData = blockXml.GetBytes(EntityImportXml.FileData);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as EntityImport;
			blockXml.SetValue(EntityImportXml.Definition, newBlock.Definition);
			blockXml.SetValue(EntityImportXml.PartitionIdInput, newBlock.PartitionIdInput);
			// FileData is read with GetBytes and written by passing the block's bytes to SetValue.
			// The text form of the bytes is therefore set by those helpers, and both must agree
			// for a block to round-trip.
			blockXml.SetValue(EntityImportXml.FileData, newBlock.FileData);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new EntityImport();
		}
	}
}
