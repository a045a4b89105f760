/*
 * Converts a Native block to and from XML as a Name plus an optional Settings collection. The
 * shared fields come from the base class in both directions. The settings go through one
 * SettingCollectionLoader that all NativeLoader instances share.
 */
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.utility;

using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class NativeLoader : BlockLoader
    {
        public static class Xml
        {
            public const string Native = "Native";
            public const string Natives = "Natives";
            public const string Name = "Name";
            public const string Settings = "Settings";
        }

        /// <summary>
        /// Created once by the static constructor and used by every instance for reading and
        /// writing settings.
        /// </summary>
        private static SettingCollectionLoader _settingCollectionLoader;

        static NativeLoader()
        {
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public NativeLoader() : base("Native", "Natives")
        { }

        protected override void createFromXml(XElement blockXml, Block block)
        {
            // general task info
            base.createFromXml(blockXml, block);

            // Native info
            var nativeObject = block as Native;

            nativeObject.Name = blockXml.GetString(Xml.Name);

            var data = blockXml.Element(Xml.Settings);
            // Without a Settings element, Settings is not assigned and keeps whatever the new
            // Native holds.
            if (data != null)
            {
                nativeObject.Settings = _settingCollectionLoader.CreateFromXml(data);
            }
        }

        protected override void createXml(Block block, XElement blockXml)
        {
            // general task info
            base.createXml(block, blockXml);

            // Native info
            var nativeObject = block as Native;

            blockXml.SetValue(Xml.Name, nativeObject.Name);

            // Null or empty settings write no Settings element. On reading, the property is then
            // left unassigned rather than set to an empty collection.
            if (nativeObject.Settings != null && nativeObject.Settings.Count > 0)
            {
                blockXml.Add(_settingCollectionLoader.CreateXml(nativeObject.Settings, Xml.Settings));
            }
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new Native();
        }
    }
}
