/*
 * Converts a SetControlValue block to and from XML as a control name, an input, a data type and a
 * name scope. The shared block fields go through the base class first in both directions.
 * createNew creates the object that createFromXml then fills.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetControlValueLoader : BlockLoader
    {
        public static class SetControlValueXml
        {
            public const string SetControlValue = "SetControlValue";
            public const string SetControlValues = "SetControlValues";
            public const string ControlName = "ControlName";
            public const string Input = "Input";
            public const string DataType = "DataType";
            public const string Scope = "Scope";
        }

        public SetControlValueLoader() : base("SetControlValue", "SetControlValues")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // SetControlValue info
            var setControlValueObject = block as SetControlValue;

            setControlValueObject.ControlName = blockXml.GetString("ControlName");
            setControlValueObject.Input = blockXml.GetString("Input");
            // DataType is kept as a plain string, not parsed into an enum.
            setControlValueObject.DataType = blockXml.GetString("DataType");
            // Without a Scope element, the scope is ControlNameScope.Default.
            setControlValueObject.Scope = blockXml.GetEnum("Scope", ControlNameScope.Default);
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // SetControlValue info
            var setControlValueObject = block as SetControlValue;

            blockXml.SetValue("ControlName", setControlValueObject.ControlName);
            blockXml.SetValue("Input", setControlValueObject.Input);
            blockXml.SetValue("DataType", setControlValueObject.DataType);
            // Default is passed as the default for Scope, matching the fallback in createFromXml.
            blockXml.SetValue("Scope", setControlValueObject.Scope.ToString(), ControlNameScope.Default.ToString());
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetControlValue();
        }
    }
}
