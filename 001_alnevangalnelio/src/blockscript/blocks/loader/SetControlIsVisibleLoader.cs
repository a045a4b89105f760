/*
 * Converts a SetControlIsVisible block to and from XML as a control name, a visibility flag and a
 * name scope. The base class handles the shared block fields first in each direction. createNew
 * supplies the empty object that createFromXml fills.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SetControlIsVisibleLoader : BlockLoader
    {
        public static class SetControlIsVisibleXml
        {
            public const string SetControlIsVisible = "SetControlIsVisible";
            public const string SetControlIsVisibles = "SetControlIsVisibles";
            public const string ControlName = "ControlName";
            public const string IsVisible = "IsVisible";
            public const string Scope = "Scope";
        }

        public SetControlIsVisibleLoader() : base("SetControlIsVisible", "SetControlIsVisibles")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // SetControlIsVisible info
            var setControlIsVisibleObject = block as SetControlIsVisible;

            setControlIsVisibleObject.ControlName = blockXml.GetString("ControlName");
            setControlIsVisibleObject.IsVisible = blockXml.GetBool("IsVisible");
            // A missing Scope falls back to ControlNameScope.Default.
            setControlIsVisibleObject.Scope = blockXml.GetEnum("Scope", ControlNameScope.Default);
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // SetControlIsVisible info
            var setControlIsVisibleObject = block as SetControlIsVisible;

            blockXml.SetValue("ControlName", setControlIsVisibleObject.ControlName);
            // The flag is written with false as its default, and Scope with Default, so the
            // defaults used for writing line up with reading.
            blockXml.SetValue("IsVisible", setControlIsVisibleObject.IsVisible, false);
            blockXml.SetValue("Scope", setControlIsVisibleObject.Scope.ToString(), ControlNameScope.Default.ToString());
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SetControlIsVisible();
        }
    }
}
