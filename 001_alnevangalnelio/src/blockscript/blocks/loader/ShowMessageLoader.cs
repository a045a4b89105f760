/*
 * Converts a ShowMessage block to and from XML as a caption and details text. The base class
 * handles the shared block fields first in both directions. createNew gives the empty object that
 * createFromXml fills.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class ShowMessageLoader : BlockLoader
    {
        public static class ShowMessageXml
        {
            public const string ShowMessage = "ShowMessage";
            public const string ShowMessages = "ShowMessages";
            public const string Caption = "Caption";
            public const string Details = "Details";
        }

        public ShowMessageLoader() : base("ShowMessage", "ShowMessages")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // ShowMessage info
            var showMessageObject = block as ShowMessage;

            showMessageObject.Caption = blockXml.GetString("Caption");
            showMessageObject.Details = blockXml.GetString("Details");
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // ShowMessage info
            var showMessageObject = block as ShowMessage;

            // Caption and Details are written under the same names they are read from, so a block
            // survives a round trip.
            blockXml.SetValue("Caption", showMessageObject.Caption);
            blockXml.SetValue("Details", showMessageObject.Details);
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new ShowMessage();
        }
    }
}
