/*
 * Reads and writes BlockScript objects as XML on top of LoaderBase. Name and Ref are stored as
 * values. Blocks go through BlockLoader, and settings go through one SettingCollectionLoader
 * shared by all instances. Two helpers handle a script nested inside a parent element. They write
 * a bare Ref value when the script has a Ref and no settings, and a full element otherwise.
 * Reading back takes a non-empty Ref value first.
 */
namespace alnevan.galnelio.blockscript.loader
{
    using System.Xml.Linq;

    using alnevan.galnelio.blockscript.blocks.loader;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.setting.loader;
    using alnevan.galnelio.utility;
    using System.Linq;

    public class BlockScriptLoader : LoaderBase<BlockScript>
    {
        /// <summary>
        /// A single settings loader, created once in the static constructor and shared by every
        /// BlockScriptLoader instance.
        /// </summary>
        private static SettingCollectionLoader _settingCollectionLoader;

        static BlockScriptLoader()
        {
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        /// <summary>
        /// Passes the element names used for one script and for a list of scripts to the base
        /// loader.
        /// </summary>
        public BlockScriptLoader()
            : base(Xml.BlockScript, Xml.BlockScripts)
        {
        }

        protected override void createFromXml(XElement blockScriptXml, BlockScript blockScript)
        {
            blockScript.Name = blockScriptXml.GetString(Xml.Name);
            blockScript.Ref = blockScriptXml.GetString(Xml.Ref);

            XElement blocksXml = blockScriptXml.Element(Xml.Blocks);
            if (blocksXml != null)
            {
                // Loaded blocks are appended to the list that the BlockScript constructor already
                // created, so a missing Blocks element leaves the list empty.
                blockScript.Blocks.AddRange(BlockLoader.CreateListFromXml(blocksXml));
            }

            XElement settingsXml = blockScriptXml.Element(Xml.Settings);
            if (settingsXml != null)
            {
                // This replaces the empty default SettingCollection with the loaded one. Without a
                // Settings element, the script keeps the empty collection.
                blockScript.Settings = _settingCollectionLoader.CreateFromXml(settingsXml);
            }
        }

        protected override void createXml(BlockScript blockScript, XElement blockScriptXml)
        {
            blockScriptXml.SetValue(Xml.Name, blockScript.Name);
            blockScriptXml.SetValue(Xml.Ref, blockScript.Ref);

            // An empty or null block list writes no Blocks element at all. Reading such XML back
            // gives an empty list.
            if (blockScript.Blocks != null && blockScript.Blocks.Any())
            {
                blockScriptXml.Add(BlockLoader.CreateListXml(blockScript.Blocks));
            }

            if (blockScript.Settings != null && blockScript.Settings.Count > 0)
            {
                blockScriptXml.Add(_settingCollectionLoader.CreateXml(blockScript.Settings, Xml.Settings));
            }
        }

        public void CreateInParentXml(XElement parentXml, string attributeOrElementName, BlockScript blockScript)
        {
            if (blockScript == null)
            {
                return;
            }

            // Compact form: a script with Ref "Main" and zero settings is written as just the
            // value "Main" under the given name. Its Name and Blocks are not written in this form.
            // With one or more settings, the whole script is written as a child element.
            if (!string.IsNullOrEmpty(blockScript.Ref) && blockScript.Settings.Count == 0)
            {
                parentXml.SetValue(attributeOrElementName, blockScript.Ref);
            }
            else
            {
                parentXml.Add(CreateXml(blockScript, attributeOrElementName));
            }
        }

        public BlockScript CreateFromParentXml(XElement parentXml, string attributeOrElementName)
        {
            // The value read under the name is checked first. A non-empty value yields a script
            // that carries only that Ref, matching the compact form written by CreateInParentXml.
            string @ref = parentXml.GetString(attributeOrElementName);
            if (!string.IsNullOrEmpty(@ref))
            {
                return new BlockScript() { Ref = @ref };
            }

            XElement blockScriptXml = parentXml.Element(attributeOrElementName);
            if (blockScriptXml != null)
            {
                return CreateFromXml(blockScriptXml);
            }
            else
            {
                // When neither a value nor an element exists, an empty script is returned rather
                // than null.
                return new BlockScript();
            }
        }

        public static class Xml
        {
            public const string BlockScript = "BlockScript";
            public const string BlockScripts = "BlockScripts";
            public const string Blocks = "Blocks";
            public const string Name = "Name";
            public const string Ref = "Ref";
            public const string Settings = "Settings";
        }
    }
}
