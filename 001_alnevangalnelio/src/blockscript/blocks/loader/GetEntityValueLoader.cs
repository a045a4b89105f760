/*
 * Reads and writes a GetEntityValue block whose own data is six string fields, each stored under
 * the matching name in GetEntityValueXml. Loading goes through GetString and saving through
 * SetValue, both after the base loader's pass, with no nested blocks or entities.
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
	public class GetEntityValueLoader : BlockLoader
	{
		public static class GetEntityValueXml
		{
			public const string GetEntityValue = "GetEntityValue";
			public const string GetEntityValues = "GetEntityValues";
			public const string DataSourceName = "DataSourceName";
			public const string AttributePath = "AttributePath";
			public const string AttributePathInput = "AttributePathInput";
			public const string Output = "Output";
			public const string DataType = "DataType";
			public const string EntityInput = "EntityInput";
			
		}

		public GetEntityValueLoader() : base(GetEntityValueXml.GetEntityValue, GetEntityValueXml.GetEntityValues)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// The block passed in must be a GetEntityValue. Every line below casts with as, so
			// another type yields null and the first assignment throws.
			base.createFromXml(blockXml, block);

			(block as GetEntityValue).DataSourceName = blockXml.GetString(GetEntityValueXml.DataSourceName);
			(block as GetEntityValue).AttributePath = blockXml.GetString(GetEntityValueXml.AttributePath);
			(block as GetEntityValue).AttributePathInput = blockXml.GetString(GetEntityValueXml.AttributePathInput);
			(block as GetEntityValue).Output = blockXml.GetString(GetEntityValueXml.Output);
			(block as GetEntityValue).DataType = blockXml.GetString(GetEntityValueXml.DataType);
			(block as GetEntityValue).EntityInput = blockXml.GetString(GetEntityValueXml.EntityInput);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			// When adding a field, both this method and createFromXml need a line under the same
			// GetEntityValueXml name, or the value is lost on a round trip.
			var newBlock = block as GetEntityValue;
			blockXml.SetValue(GetEntityValueXml.DataSourceName, newBlock.DataSourceName);
			blockXml.SetValue(GetEntityValueXml.AttributePath, newBlock.AttributePath);
			// AttributePath and AttributePathInput are separate values, so a block may carry a
			// literal path, an Input name, or both, and this loader does not choose between them.
			blockXml.SetValue(GetEntityValueXml.AttributePathInput, newBlock.AttributePathInput);
			blockXml.SetValue(GetEntityValueXml.Output, newBlock.Output);
			blockXml.SetValue(GetEntityValueXml.DataType, newBlock.DataType);
			blockXml.SetValue(GetEntityValueXml.EntityInput, newBlock.EntityInput);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GetEntityValue();
		}
	}
}
