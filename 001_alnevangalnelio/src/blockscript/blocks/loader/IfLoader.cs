/*
 * Converts an If block to and from XML. createNew supplies an empty If, createFromXml fills in the
 * two inputs, the operator and the Then and Else block lists, and createXml writes them back. Both
 * directions call the base class first, for the fields shared by every block. Nested blocks go
 * through the base class's CreateListFromXml and CreateListXml helpers, so a branch can hold
 * further blocks, including other Ifs.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.condition;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class IfLoader : BlockLoader
    {
        public static class IfXml
        {
            public const string If = "If";
            public const string Ifs = "Ifs";

            public const string Then = "Then";
            public const string Else = "Else";

            public const string LeftInput = "LeftInput";
            public const string RightInput = "RightInput";

            public const string Operator = "Operator";
        }

        /// <summary>
        /// Passes the element names for one block and for a list of them. These are the same
        /// strings as IfXml.If and IfXml.Ifs.
        /// </summary>
        public IfLoader() : base("If", "Ifs")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // If info
            var ifObject = block as If;

            ifObject.LeftInput = blockXml.GetString("LeftInput");
            ifObject.RightInput = blockXml.GetString("RightInput");
            // When Operator is missing, the value falls back to Equals.
            ifObject.Operator = blockXml.GetEnum("Operator", OperatorType.Equals);

            var thenXml = blockXml.Element("Then");
            if (thenXml != null)
            {
                // AddRange appends, so any blocks already in Then stay ahead of the loaded ones. A
                // missing Then element leaves the list as it was.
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
            var ifObject = block as If;

            blockXml.SetValue("LeftInput", ifObject.LeftInput);
            blockXml.SetValue("RightInput", ifObject.RightInput);
            // Equals is passed as the default, the same value createFromXml falls back to.
            blockXml.SetValue("Operator", ifObject.Operator.ToString(), OperatorType.Equals.ToString());

            // Null or empty branches write no element. Reading then leaves that list as the new If
            // created it.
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
            return new If();
        }
    }
}
