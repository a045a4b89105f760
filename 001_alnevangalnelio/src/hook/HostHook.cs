/*
 * Holds one host hook: its name, a HostHookType, an optional BlockScript, a merge type and a
 * settings collection. The default constructor starts Settings empty rather than null. The copy
 * constructor builds new BlockScript and SettingCollection objects from the source's.
 * HostHookLoader fills and writes these fields.
 */
using System;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.setting;

namespace alnevan.galnelio.hook
{
    public class HostHook
    {
        private string _name;
        private HostHookType _type;
        private BlockScript _blockScript;
        private HookMergeType _merge;
        private SettingCollection _settings;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public HostHookType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public BlockScript BlockScript
        {
            get { return _blockScript; }
            set { _blockScript = value; }
        }

        public HookMergeType Merge
        {
            get { return _merge; }
            set { _merge = value; }
        }

        public SettingCollection Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public HostHook()
        {
            Settings = new SettingCollection();
        }

        public HostHook(HostHook hostHook)
        {
            Name = hostHook.Name;
            Type = hostHook.Type;
            Merge = hostHook.Merge;

            // BlockScript stays null on the copy when the source has none.
            if (hostHook.BlockScript != null) BlockScript = new BlockScript(hostHook.BlockScript);

            // Settings always ends non-null: a fresh empty collection when the source has none,
            // otherwise one built from the source's.
            Settings = (hostHook == null) || (hostHook.Settings == null) ? new SettingCollection() : new SettingCollection(hostHook.Settings);
        }
    }
}
