/*
 * Holds one block script: a name, a Ref string, an ordered list of blocks and a settings
 * collection. The default constructor starts with an empty block list and empty settings, so
 * callers can add to them without null checks. The copy constructor builds a separate script that
 * the copy can change without touching the source.
 */
namespace alnevan.galnelio.blockscript
{
    using System.Collections.Generic;
    using System.Linq;

    using alnevan.galnelio.blockscript.blocks;
    using alnevan.galnelio.setting;

    public class BlockScript
    {
        private string _name;
        private string _ref;
        private List<Block> _blocks;
        private SettingCollection _settings;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public List<Block> Blocks
        {
            get { return _blocks; }
            set { _blocks = value; }
        }

        public SettingCollection Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public BlockScript()
        {
            Blocks = new List<Block>();
            Settings = new SettingCollection();
        }

        /// <summary>
        /// Each block is copied through its own Copy override, so the new script owns separate
        /// block instances. A block type that does not override Copy throws NotImplementedException
        /// from the Block base, and the copy fails.
        /// </summary>
        public BlockScript(BlockScript blockScript)
        {
            Name = blockScript.Name;
            Ref = blockScript.Ref;
            Blocks = new List<Block>();
            if (blockScript.Blocks != null && blockScript.Blocks.Any())
            {
                foreach (Block block in blockScript.Blocks)
                {
                    Blocks.Add(block.Copy());
                }
            }

            // Settings go through the SettingCollection copy constructor. If the source has no
            // settings, the copy gets a fresh empty collection, so Settings is never null after
            // construction.
            Settings = blockScript == null || blockScript.Settings == null ? new SettingCollection() : new SettingCollection(blockScript.Settings);
        }
    }
}
