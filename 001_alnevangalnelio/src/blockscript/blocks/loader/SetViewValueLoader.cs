/*
 * Converts a SetViewValue block to and from XML as three strings: Input, Property and ViewInput.
 * Each direction first lets the base class handle the shared block fields. createNew provides the
 * empty object that createFromXml fills.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetViewValueLoader : BlockLoader
    {
        public static class SetViewValueXml
        {
            public const string SetViewValue = "SetViewValue";
            public const string SetViewValues = "SetViewValues";
            public const string Input = "Input";
            public const string Property = "Property";
            public const string ViewInput = "ViewInput";
        }

        public SetViewValueLoader() : base("SetViewValue", "SetViewValues")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // SetViewValue info
            var setViewValueObject = block as SetViewValue;

            setViewValueObject.Input = blockXml.GetString("Input");
            setViewValueObject.Property = blockXml.GetString("Property");
            // All three fields are plain strings. Writing stores them back under the same element
            // names.
            setViewValueObject.ViewInput = blockXml.GetString("ViewInput");
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // SetViewValue info
            var setViewValueObject = block as SetViewValue;

            blockXml.SetValue("Input", setViewValueObject.Input);
            blockXml.SetValue("Property", setViewValueObject.Property);
            blockXml.SetValue("ViewInput", setViewValueObject.ViewInput);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetViewValue();
        }
    }
}
