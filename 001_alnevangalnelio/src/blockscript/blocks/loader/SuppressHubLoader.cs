/*
 * Converts a SuppressHub block to and from XML, storing only an app name beside the base class's
 * shared block fields. createNew supplies the object that createFromXml fills.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class SuppressHubLoader : BlockLoader
    {
        public static class SuppressHubXml
        {
            public const string SuppressHub = "SuppressHub";
            public const string SuppressHubs = "SuppressHubs";
            public const string AppName = "AppName";
        }

        public SuppressHubLoader() : base("SuppressHub", "SuppressHubs")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // SuppressHub info
            var suppressHubObject = block as SuppressHub;

            suppressHubObject.AppName = blockXml.GetString("AppName");
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // SuppressHub info
            var suppressHubObject = block as SuppressHub;

            // AppName is written under the same element name that createFromXml reads.
            blockXml.SetValue("AppName", suppressHubObject.AppName);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new SuppressHub();
        }
    }
}
