/*
 * Converts a GetParameterValue block to and from XML with three string values, each under the
 * same-named constant in GetParameterValueXml. The base loader runs first in both directions, and
 * createNew gives the empty block that the load then fills.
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
	public class GetParameterValueLoader : BlockLoader
	{
		public static class GetParameterValueXml
		{
			public const string GetParameterValue = "GetParameterValue";
			public const string GetParameterValues = "GetParameterValues";
			public const string Input = "Input";
			public const string Output = "Output";
			public const string Parameter = "Parameter";
			
		}

		public GetParameterValueLoader() : base(GetParameterValueXml.GetParameterValue, GetParameterValueXml.GetParameterValues)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// Every assignment below casts block with as, so the caller must pass a
			// GetParameterValue; any other block type throws on the first assignment.
			base.createFromXml(blockXml, block);

			(block as GetParameterValue).Input = blockXml.GetString(GetParameterValueXml.Input);
			(block as GetParameterValue).Output = blockXml.GetString(GetParameterValueXml.Output);
			(block as GetParameterValue).Parameter = blockXml.GetString(GetParameterValueXml.Parameter);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			// Writing uses the same three names as reading, so a saved block reloads with
			// identical strings.
			var newBlock = block as GetParameterValue;
			blockXml.SetValue(GetParameterValueXml.Input, newBlock.Input);
			blockXml.SetValue(GetParameterValueXml.Output, newBlock.Output);
			blockXml.SetValue(GetParameterValueXml.Parameter, newBlock.Parameter);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GetParameterValue();
		}
	}
}
