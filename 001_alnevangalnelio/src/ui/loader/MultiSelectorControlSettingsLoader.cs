/*
 * Reads and writes the EnableSelectAll flag of MultiSelectorControlSettings. The XML names are
 * kept as constants in MultiSelectorControlSettingsXml so that both directions agree. It follows
 * the same pattern as ImageControlSettingsLoader.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MultiSelectorControlSettingsLoader : LoaderBase<MultiSelectorControlSettings>
    {
        /// <summary>
        /// Both base constructor arguments receive the same constant.
        /// </summary>
        public MultiSelectorControlSettingsLoader() : base(MultiSelectorControlSettingsXml.MultiSelectorControlSettings, MultiSelectorControlSettingsXml.MultiSelectorControlSettings)
        {
        }

        protected override void createFromXml(XElement multiSelectorControlSettingsXml, MultiSelectorControlSettings multiSelectorControlSettings)
        {
            multiSelectorControlSettings.EnableSelectAll = multiSelectorControlSettingsXml.GetBool(MultiSelectorControlSettingsXml.EnableSelectAll);
        }

        protected override void createXml(MultiSelectorControlSettings multiSelectorControlSettings, XElement multiSelectorControlSettingsXml)
        {
            // False is passed as the default value, and the reader supplies no default to GetBool.
            multiSelectorControlSettingsXml.SetValue(MultiSelectorControlSettingsXml.EnableSelectAll, multiSelectorControlSettings.EnableSelectAll, false);
        }
    }

    /// <summary>
    /// Changing a constant here changes both the name written and the name read, so stored XML that
    /// uses the old name would no longer be matched.
    /// </summary>
    public class MultiSelectorControlSettingsXml
    {
        public const string MultiSelectorControlSettings = "MultiSelectorControlSettings";
        public const string EnableSelectAll = "EnableSelectAll";
    }
}
