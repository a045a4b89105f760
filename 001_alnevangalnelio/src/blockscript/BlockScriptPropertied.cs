/*
 * Presents a block script as a property-backed object with fluent setters that return this for
 * chaining. Name and Ref are read and written straight through string keys in Properties. Settings
 * live in a PropertiedCollection rooted at a child named "Settings". That collection is only
 * created when something is added or Prepare runs, and it is rebuilt from the stored properties
 * whenever the underlying property set is replaced.
 */
namespace alnevan.galnelio.blockscript
{
    using System.Collections.Generic;

    using alnevan.galnelio.collection;
    using alnevan.generators;
    using alnevan.galnelio.property;
    using alnevan.galnelio.resourcebuilder;
    using alnevan.galnelio.setting;
    using System.ComponentModel;
    using System.Linq;

    [StringProperty("Name")]
    [Property<PropertiedCollection<SettingPropertied>>("Settings")]
    [Bindable(true)]
    public class BlockScriptPropertied : Propertied, IBuild
    {
        private PropertiedCollection<SettingPropertied> _settings;

        public string Ref()
        {
            return Properties.String("Ref");
        }

        public BlockScriptPropertied Ref(string @ref)
        {
            Properties.String("Ref", @ref);
            return this;
        }

        public BlockScriptPropertied()
            : base("BlockScriptPropertied")
        {
        }

        public BlockScriptPropertied(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public BlockScriptPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public IOrdered<SettingPropertied> Settings()
        {
            // When no settings collection exists yet, this returns a shared empty ordered view
            // instead of null, so readers never need a null check.
            return _settings ?? OrderedHelper<SettingPropertied>.Empty;
        }

        public BlockScriptPropertied Settings(IEnumerable<SettingPropertied> settings)
        {
            // A null or empty sequence is ignored, so passing nothing never creates an empty
            // "Settings" child in Properties.
            if (settings != null && settings.Any())
            {
                if (_settings == null)
                {
                    // The collection's root comes from Properties.New("Settings"). Items added
                    // here therefore go under that child of this object's properties.
                    _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
                }

                _settings.AddRange(settings);
            }

            return this;
        }

        public BlockScriptPropertied AddSetting(SettingPropertied setting)
        {
            if (_settings == null)
            {
                _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
            }

            _settings.Add(setting);
            return this;
        }

        public BlockScriptPropertied RemoveSetting(SettingPropertied setting)
        {
            // Removing from a script that never had settings does nothing and does not create the
            // collection.
            _settings?.Remove(setting);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // After the property set is replaced, any cached collection would point at the old
            // properties, so it is rebuilt from the new "Settings" child. If that child is absent,
            // _settings becomes null and Settings() falls back to the empty view.
            _settings = Properties.Properties("Settings")?.ToPropertiedCollection<SettingPropertied>(null);
        }

        /// <summary>
        /// Makes sure the "Settings" collection exists before a build, even when no setting was
        /// ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            if (_settings == null)
            {
                _settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
            }
        }
    }
}
