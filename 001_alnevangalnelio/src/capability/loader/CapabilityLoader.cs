/*
 * Maps Capability objects to and from XML through LoaderBase, passing "Capability" and
 * "Capabilities" to the base constructor. Name, Ref and Enabled are read and written as values.
 * The nested "Settings" element is handled by one SettingCollectionLoader that the static
 * constructor creates for all instances.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.capability.loader
{
    public class CapabilityLoader : LoaderBase<Capability>
    {
        private static SettingCollectionLoader _settingCollectionLoader;

        static CapabilityLoader()
        {
            _settingCollectionLoader = new SettingCollectionLoader();
        }

        public CapabilityLoader() : base("Capability", "Capabilities") { }

        protected override void createFromXml(XElement capabilityXml, Capability capability)
        {
            capability.Name = capabilityXml.GetString("Name");
            capability.Ref = capabilityXml.GetString("Ref");
            // BooleanType.Default is the fallback when no Enabled value is found; createXml passes
            // the same default when writing.
            capability.Enabled = capabilityXml.GetEnum("Enabled", BooleanType.Default);

            var configXml = capabilityXml.Element("Settings");
            // Without a Settings element, the capability's Settings property is left as it was.
            if (configXml != null)
            {
                capability.Settings = _settingCollectionLoader.CreateFromXml(configXml);
            }
        }

        protected override void createXml(Capability capability, XElement capabilityXml)
        {
            capabilityXml.SetValue("Name", capability.Name);
            capabilityXml.SetValue("Ref", capability.Ref);
            capabilityXml.SetValue("Enabled", capability.Enabled, BooleanType.Default);

            // The Settings element is written only when at least one setting exists. Reading such
            // XML back leaves Settings untouched instead of setting an empty collection.
            if (capability.Settings != null && capability.Settings.Count > 0)
            {
                capabilityXml.Add(_settingCollectionLoader.CreateXml(capability.Settings, "Settings"));
            }
        }
    }
}
