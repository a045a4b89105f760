/*
 * Converts an IfNotEmpty block to and from XML. It stores a single Input plus the Then and Else
 * block lists. The base class handles the shared block fields first in both directions, and its
 * list helpers read and write the nested blocks. createNew supplies the empty object that
 * createFromXml fills.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.condition;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class IfNotEmptyLoader : BlockLoader
    {
        public static class IfNotEmptyXml
        {
            public const string IfNotEmpty = "IfNotEmpty";
            public const string IfNotEmpties = "IfNotEmpties";

            public const string Then = "Then";
            public const string Else = "Else";

            public const string Input = "Input";
        }

        /// <summary>
        /// The single and list element names match IfNotEmptyXml.IfNotEmpty and
        /// IfNotEmptyXml.IfNotEmpties.
        /// </summary>
        public IfNotEmptyLoader() : base("IfNotEmpty", "IfNotEmpties")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // If info
            var ifObject = block as IfNotEmpty;

            ifObject.Input = blockXml.GetString("Input");

            var thenXml = blockXml.Element("Then");
            if (thenXml != null)
            {
                // Loaded blocks are appended to Then. If no Then element exists, the list keeps
                // what the new object started with.
                ifObject.Then.AddRange(CreateListFromXml(thenXml));
            }

            var elseXml = blockXml.Element("Else");
            if (elseXml != null)
            {
                ifObject.Else.AddRange(CreateListFromXml(elseXml));
            }
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // If info
            var ifObject = block as IfNotEmpty;

            blockXml.SetValue("Input", ifObject.Input);

            // A null or empty branch writes no Then or Else element, so it reads back unchanged.
            if (ifObject.Then != null && ifObject.Then.Count > 0)
            {
                blockXml.Add(CreateListXml(ifObject.Then, "Then"));
            }

            if (ifObject.Else != null && ifObject.Else.Count > 0)
            {
                blockXml.Add(CreateListXml(ifObject.Else, "Else"));
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new IfNotEmpty();
        }
    }
}
