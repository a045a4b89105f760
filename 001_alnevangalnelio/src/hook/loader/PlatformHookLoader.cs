/*
 * Converts a PlatformHook to and from its xml element, in the same way HostHookLoader does but
 * with PlatformHookType for Type. Name, Type and Merge are plain values read with Default as the
 * fallback. The block script is read and written under a BlockScript child by a BlockScriptLoader,
 * and settings under a Settings child by a SettingCollectionLoader. The two helper loaders are
 * static, created once by the static constructor and shared across instances.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.guard;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hook.loader
{
    public class PlatformHookLoader : LoaderBase<PlatformHook>
    {
        private static BlockScriptLoader _blockScriptLoader;
        private static SettingCollectionLoader _settingCollectionLoader;

        static PlatformHookLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public PlatformHookLoader() : base("PlatformHook", "PlatformHooks")
        {
        }

        protected override void createFromXml(XElement platformHookXml, PlatformHook platformHook)
        {
            platformHook.Name = platformHookXml.GetString("Name");
            platformHook.Type = platformHookXml.GetEnum<PlatformHookType>("Type", PlatformHookType.Default);
            platformHook.Merge = platformHookXml.GetEnum<HookMergeType>("Merge", HookMergeType.Default);

            platformHook.BlockScript = _blockScriptLoader.CreateFromParentXml(platformHookXml, "BlockScript");

            XElement settingsXml = platformHookXml.Element("Settings");
            // An absent Settings element leaves Settings as it was, which for a new PlatformHook()
            // is an empty collection.
            if (settingsXml != null) platformHook.Settings = _settingCollectionLoader.CreateFromXml(settingsXml);
        }

        protected override void createXml(PlatformHook platformHook, XElement platformHookXml)
        {
            platformHookXml.SetValue("Name", platformHook.Name);
            // Type and Merge are written with Default as their default, matching the fallbacks
            // used in createFromXml.
            platformHookXml.SetValue("Type", platformHook.Type, PlatformHookType.Default);
            platformHookXml.SetValue("Merge", platformHook.Merge, HookMergeType.Default);

            _blockScriptLoader.CreateInParentXml(platformHookXml, "BlockScript", platformHook.BlockScript);

            // Settings are written only when the collection is non-null and holds at least one
            // entry.
            if (platformHook.Settings != null && platformHook.Settings.Count > 0)
            {
                platformHookXml.Add(_settingCollectionLoader.CreateXml(platformHook.Settings, "Settings"));
            }
        }
    }
}
