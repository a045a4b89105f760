/*
 * Converts a SetValue block to and from XML as an output name and two values. The base class
 * covers the shared block fields in both directions, and createNew supplies the object to fill.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetValueLoader : BlockLoader
    {
        public static class SetValueXml
        {
            public const string SetValue = "SetValue";
            public const string SetValues = "SetValues";
            public const string Output = "Output";
            public const string TextValue = "TextValue";
            public const string BooleanValue = "BooleanValue";
        }
        public SetValueLoader() : base("SetValue", "SetValues")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // SetValue info
            var setValueObject = block as SetValue;

            setValueObject.Output = blockXml.GetString("Output");
            setValueObject.TextValue = blockXml.GetString("TextValue");
            // BooleanValue is read as a string, like TextValue, so no bool parsing happens here.
            setValueObject.BooleanValue = blockXml.GetString("BooleanValue");
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // SetValue info
            var setValueObject = block as SetValue;

            blockXml.SetValue("Output", setValueObject.Output);
            blockXml.SetValue("TextValue", setValueObject.TextValue);
            // All three fields are written the same way, with no default argument.
            blockXml.SetValue("BooleanValue", setValueObject.BooleanValue);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetValue();
        }
    }
}
