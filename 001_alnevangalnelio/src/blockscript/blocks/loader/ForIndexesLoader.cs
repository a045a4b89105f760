/*
 * Maps a ForIndexes loop block to and from XML. It stores start and end indexes and an increment
 * as longs, matching Input strings for the start and end, the OutputCurrentIndex name, and a
 * nested Each list of child blocks. Child blocks go through the list helpers CreateListFromXml and
 * CreateListXml that BlockLoader provides.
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
	public class ForIndexesLoader : BlockLoader
	{
		public static class ForIndexesXml
		{
			public const string ForIndexes = "ForIndexes";
			public const string ForIndexesList = "ForIndexesList";
			public const string StartIndex = "StartIndex";
			public const string StartIndexInput = "StartIndexInput";
			public const string EndIndex = "EndIndex";
			public const string EndIndexInput = "EndIndexInput";
			public const string OutputCurrentIndex = "OutputCurrentIndex";
			public const string IndexIncrement = "IndexIncrement";
			public const string Each = "Each";			
		}

		public ForIndexesLoader() : base(ForIndexesXml.ForIndexes, ForIndexesXml.ForIndexesList)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as ForIndexes;
			// Each numeric value is stored separately from its Input string, so a block can carry
			// both a literal index and the Input name at once.
			newBlock.StartIndex = blockXml.GetLong(ForIndexesXml.StartIndex);
			newBlock.StartIndexInput = blockXml.GetString(ForIndexesXml.StartIndexInput);
			newBlock.EndIndex = blockXml.GetLong(ForIndexesXml.EndIndex);
			newBlock.EndIndexInput = blockXml.GetString(ForIndexesXml.EndIndexInput);
			newBlock.OutputCurrentIndex = blockXml.GetString(ForIndexesXml.OutputCurrentIndex);
			newBlock.IndexIncrement = blockXml.GetLong(ForIndexesXml.IndexIncrement);
			var eachXml = blockXml.Element(ForIndexesXml.Each);
			if (eachXml != null)
			{
				// AddRange appends to the Each list the new block already holds, so that list must
				// be non-null after construction.
				newBlock.Each.AddRange(CreateListFromXml(eachXml));
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as ForIndexes;
			blockXml.SetValue(ForIndexesXml.StartIndex, newBlock.StartIndex, 0);
			blockXml.SetValue(ForIndexesXml.StartIndexInput, newBlock.StartIndexInput);
			blockXml.SetValue(ForIndexesXml.EndIndex, newBlock.EndIndex, 0);
			blockXml.SetValue(ForIndexesXml.EndIndexInput, newBlock.EndIndexInput);
			blockXml.SetValue(ForIndexesXml.OutputCurrentIndex, newBlock.OutputCurrentIndex);
			blockXml.SetValue(ForIndexesXml.IndexIncrement, newBlock.IndexIncrement, 0);
			// A null or empty Each list writes no element, so on reading AddRange is skipped and
			// the loop body stays as constructed.
			if (newBlock.Each != null && newBlock.Each.Count > 0)
			{
				blockXml.Add(CreateListXml(newBlock.Each, ForIndexesXml.Each));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new ForIndexes();
		}
	}
}
