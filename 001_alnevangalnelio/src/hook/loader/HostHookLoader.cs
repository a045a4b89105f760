/*
 * Converts a HostHook to and from its xml element. Name, Type and Merge are plain values with
 * Default as the fallback. The block script goes through a BlockScriptLoader under a BlockScript
 * child, and settings go through a SettingCollectionLoader under a Settings child. Both helper
 * loaders are static, built once by the static constructor and shared by every HostHookLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hook.loader
{
    public class HostHookLoader : LoaderBase<HostHook>
    {
        private static BlockScriptLoader _blockScriptLoader;
        private static SettingCollectionLoader _settingCollectionLoader;

        static HostHookLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public HostHookLoader() : base("HostHook", "HostHooks")
        {
        }

        protected override void createFromXml(XElement hostHookXml, HostHook hostHook)
        {
            hostHook.Name = hostHookXml.GetString("Name");
            hostHook.Type = hostHookXml.GetEnum<HostHookType>("Type", HostHookType.Default);
            hostHook.Merge = hostHookXml.GetEnum<HookMergeType>("Merge", HookMergeType.Default);

            hostHook.BlockScript = _blockScriptLoader.CreateFromParentXml(hostHookXml, "BlockScript");

            XElement settingsXml = hostHookXml.Element("Settings");
            // Without a Settings element, the hook keeps whatever Settings it already held.
            if (settingsXml != null) hostHook.Settings =_settingCollectionLoader.CreateFromXml(settingsXml);
        }

        protected override void createXml(HostHook hostHook, XElement hostHookXml)
        {
            hostHookXml.SetValue("Name", hostHook.Name);
            // Default is passed along with the value, the same default used for Type when reading.
            hostHookXml.SetValue("Type", hostHook.Type, HostHookType.Default);
            hostHookXml.SetValue("Merge", hostHook.Merge, HookMergeType.Default);

            _blockScriptLoader.CreateInParentXml(hostHookXml, "BlockScript", hostHook.BlockScript);

            // A null or empty Settings collection writes no Settings element.
            if (hostHook.Settings != null && hostHook.Settings.Count > 0)
            {
                hostHookXml.Add(_settingCollectionLoader.CreateXml(hostHook.Settings, "Settings"));
            }
        }
    }
}
