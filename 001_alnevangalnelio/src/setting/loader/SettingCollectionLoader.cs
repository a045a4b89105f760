/*
 * Reads and writes a settings collection as XML named "Settings", handing each child element or
 * setting to one shared SettingLoader and keeping document order.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.setting.loader
{
    public class SettingCollectionLoader : LoaderBase<SettingCollection>
    {
        /// <summary>
        /// Created once in the static constructor and shared by every instance of this loader.
        /// </summary>
        private static SettingLoader _settingLoader;

        static SettingCollectionLoader()
        {
            _settingLoader = new SettingLoader();
        }

        public SettingCollectionLoader() : base("Settings", "Settings")
        {
        }

        protected override void createFromXml(XElement appResourceXml, SettingCollection settingCollection)
        {
            // Each child element, whatever its name, becomes one entry, added in document order.
            foreach (XElement settingXml in appResourceXml.Elements())
            {
                settingCollection.Add(_settingLoader.CreateFromXml(settingXml));
            }
        }

        protected override void createXml(SettingCollection settingsCollection, XElement settingsCollectionXml)
        {
            foreach (Setting setting in settingsCollection)
            {
                settingsCollectionXml.Add(_settingLoader.CreateXml(setting));
            }
        }
    }
}
