/*
 * Reads and writes AppConfigure blocks as XML. After the base loader's own work, reading pulls the
 * OutputId, PartitionIdInput and AppName values by name and parses an optional AppConfiguration
 * child through one shared AppConfigurationLoader. Writing sets the same three values and appends
 * the AppConfiguration element only when the block has one. The names used in both directions must
 * match for a block to survive a round trip.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class AppConfigureLoader : BlockLoader
    {
        private static AppConfigurationLoader _appConfigurationLoader;


        static AppConfigureLoader()
        {
            _appConfigurationLoader = new AppConfigurationLoader();
        }
        public AppConfigureLoader() : base("AppConfigure", "AppConfigures") { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            AppConfigure appConfiguration = block as AppConfigure;

            appConfiguration.OutputId = blockXml.GetString("OutputId");
            appConfiguration.PartitionIdInput = blockXml.GetString("PartitionIdInput");
            appConfiguration.AppName = blockXml.GetString("AppName");

            // When the element is absent, the block's AppConfiguration is left as it was.
            XElement appConfigurationXml = blockXml.Element("AppConfiguration");
            if (appConfigurationXml != null)
            {
                appConfiguration.AppConfiguration = _appConfigurationLoader.CreateFromXml(appConfigurationXml);
            }

        }

        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            AppConfigure appConfiguration = block as AppConfigure;

            blockXml.SetValue("OutputId", appConfiguration.OutputId);
            blockXml.SetValue("PartitionIdInput", appConfiguration.PartitionIdInput);
            blockXml.SetValue("AppName", appConfiguration.AppName);

            if (appConfiguration.AppConfiguration != null)
            {
                blockXml.Add(_appConfigurationLoader.CreateXml(appConfiguration.AppConfiguration));
            }
        }

        /// <summary>
        /// Ignores its XML argument and returns a new, empty AppConfigure every time.
        /// </summary>
        protected override Block createNew(XElement appResourceXml)
        {
            return new AppConfigure();
        }

        /// <summary>
        /// Mirrors the literal names used above; the methods spell out the strings rather than
        /// reading these constants.
        /// </summary>
        public static class AppConfigureXml
        {
            public const string AppConfigure = "AppConfigure";
            public const string AppConfigures = "AppConfigures";

            public const string AppConfiguration = "AppConfiguration";
            public const string OutputId = "OutputId";
            public const string PartitionIdInput = "PartitionIdInput";
            public const string AppName = "AppName";
        }
    }

}
