/*
 * A property-collection-backed counterpart of Capability. Name, Ref and Enabled are stored as
 * keys, and settings live in a PropertiedCollection<SettingPropertied> that wraps a "Settings"
 * child collection. The wrapper is created by the first add, by IBuild.Prepare, or by
 * onPropertiesSet from loaded properties. While it is null, Settings() returns a shared empty
 * list. Setters return the same instance for chaining.
 */
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.@property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.setting;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.capablity
{
    [PropertyAttribute<PropertiedCollection<SettingPropertied>>("Settings")]
    [PropertyAttribute<BooleanType>("Enabled")]
    [StringProperty("Name")]
    [Bindable(true)]
    public class CapabilityPropertied : Propertied, IBuild
    {
        /// <summary>
        /// Null until needed. Each method that adds settings, and Prepare, checks for null and
        /// creates it with Properties.New("Settings") before use.
        /// </summary>
        private PropertiedCollection<SettingPropertied> _settings;

        public string Ref()
        {
            return Properties.String("Ref");
        }

        public CapabilityPropertied Ref(string @ref)
        {
            Properties.String("Ref", @ref);
            return this;
        }

        public CapabilityPropertied() : base("CapabilityPropertied")
        {
        }

        public CapabilityPropertied(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public CapabilityPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public IOrdered<SettingPropertied> Settings()
        {
            // Callers can enumerate the result without a null check even before any setting
            // exists.
            return _settings ?? OrderedHelper<SettingPropertied>.Empty;
        }

        public CapabilityPropertied Settings(System.Collections.Generic.IEnumerable<SettingPropertied> settings)
        {
            // A null or empty sequence does nothing and creates no "Settings" child, so Settings()
            // keeps returning the shared empty list.
            if (settings != null && settings.Any())
            {
                if (_settings == null)
                    _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));

                _settings.AddRange(settings);
            }

            return this;
        }

        public CapabilityPropertied AddSetting(SettingPropertied setting)
        {
            if (_settings == null)
                _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));

            _settings.Add(setting);
            return this;
        }

        public CapabilityPropertied RemoveSetting(SettingPropertied setting)
        {
            // Removing before any setting has been added does nothing.
            _settings?.Remove(setting);
            return this;
        }

        [Bindable(true)]
        public BooleanType Enabled()
        {
            // An absent Enabled value reads as BooleanType.Default.
            return Properties.EnumOrDefault<BooleanType>("Enabled", BooleanType.Default);
        }

        public CapabilityPropertied Enabled(BooleanType enabled)
        {
            Properties.Enum("Enabled", enabled);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Always overwrites the field. When the new properties have no "Settings" child, the
            // null-conditional yields null and any earlier wrapper is dropped.
            _settings = Properties.Properties("Settings")?.ToPropertiedCollection<SettingPropertied>();
        }

        void IBuild.Prepare()
        {
            // Creates the collection only when it is missing, so existing settings are kept,
            // unlike Capability.Prepare, which replaces them.
            if (_settings == null)
                _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
        }
    }
}
