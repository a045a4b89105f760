/*
 * Maps an IfEmpty branching block to and from XML: an Input string plus two optional lists of
 * nested blocks stored under Then and Else child elements. The nested lists are read with
 * CreateListFromXml and written with CreateListXml from the base BlockLoader. Each list is
 * appended to the list the new block already holds.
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
	public class IfEmptyLoader : BlockLoader
	{
		public static class IfEmptyXml
		{
			public const string IfEmpty = "IfEmpty";
			public const string IfEmpties = "IfEmpties";
			public const string Then = "Then";
			public const string Else = "Else";
			public const string Input = "Input";
		}

		public IfEmptyLoader() : base(IfEmptyXml.IfEmpty, IfEmptyXml.IfEmpties)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			var newBlock = block as IfEmpty;
			newBlock.Input = blockXml.GetString(IfEmptyXml.Input);
			var thenXml = blockXml.Element(IfEmptyXml.Then);
			// A missing Then or Else element is allowed and leaves that branch as constructed, but
			// AddRange needs the branch list to be non-null already.
			if (thenXml != null)
			{
				newBlock.Then.AddRange(CreateListFromXml(thenXml));
			}
			var elseXml = blockXml.Element(IfEmptyXml.Else);
			if (elseXml != null)
			{
				newBlock.Else.AddRange(CreateListFromXml(elseXml));
			}
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as IfEmpty;
			blockXml.SetValue(IfEmptyXml.Input, newBlock.Input);
			// Null or empty branches are skipped, so an IfEmpty without an Else writes no Else
			// element and reloads with that branch as constructed.
			if (newBlock.Then != null && newBlock.Then.Count > 0)
			{
				blockXml.Add(CreateListXml(newBlock.Then, IfEmptyXml.Then));
			}
			if (newBlock.Else != null && newBlock.Else.Count > 0)
			{
				blockXml.Add(CreateListXml(newBlock.Else, IfEmptyXml.Else));
			}
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new IfEmpty();
		}
	}
}
