/*
 * Loads and saves a GetControlValue block: a set of plain string values plus a Scope of enum type
 * ControlNameScope. The enum is read with GetEnum and written as its member name via ToString,
 * with ControlNameScope.Default used on both sides. A value stored by name therefore reloads to
 * the same member.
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
	public class GetControlValueLoader : BlockLoader
	{
		public static class GetControlValueXml
		{
			public const string GetControlValue = "GetControlValue";
			public const string GetControlValues = "GetControlValues";
			public const string ControlName = "ControlName";
			public const string Output = "Output";
			public const string DataType = "DataType";
			public const string DataPath = "DataPath";
			public const string Scope = "Scope";
			
		}

		public GetControlValueLoader() : base(GetControlValueXml.GetControlValue, GetControlValueXml.GetControlValues)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			// The block must be a GetControlValue, since each assignment below casts with as and a
			// wrong type would give null and throw.
			base.createFromXml(blockXml, block);

			(block as GetControlValue).ControlName = blockXml.GetString(GetControlValueXml.ControlName);
			(block as GetControlValue).Output = blockXml.GetString(GetControlValueXml.Output);
			(block as GetControlValue).DataType = blockXml.GetString(GetControlValueXml.DataType);
			(block as GetControlValue).DataPath = blockXml.GetString(GetControlValueXml.DataPath);
			(block as GetControlValue).Scope = blockXml.GetEnum<ControlNameScope>(GetControlValueXml.Scope, ControlNameScope.Default);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as GetControlValue;
			blockXml.SetValue(GetControlValueXml.ControlName, newBlock.ControlName);
			blockXml.SetValue(GetControlValueXml.Output, newBlock.Output);
			blockXml.SetValue(GetControlValueXml.DataType, newBlock.DataType);
			blockXml.SetValue(GetControlValueXml.DataPath, newBlock.DataPath);
			// Scope is stored as the member name from ToString, so renaming a ControlNameScope
			// member changes the text written. The third argument is Default's name, matching the
			// fallback GetEnum uses on read.
			blockXml.SetValue(GetControlValueXml.Scope, newBlock.Scope.ToString(), ControlNameScope.Default.ToString());
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new GetControlValue();
		}
	}
}
