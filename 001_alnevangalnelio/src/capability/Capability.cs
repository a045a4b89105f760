/*
 * A bindable capability record with a name, a reference, settings and an enabled flag. A copy
 * constructor gives the copy its own settings collection, and the IBuild.Prepare hook resets the
 * settings to a new empty collection.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.setting;
using System.ComponentModel;

namespace alnevan.galnelio.capability
{
    [Bindable(true)]
    public class Capability: IBuild
    {
        private string _name;
        private string _ref;
        private SettingCollection _settings;
        private BooleanType _enabled;

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Bindable(true)]
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        [Bindable(true)]
        public SettingCollection Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        [Bindable(true)]
        public BooleanType Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public Capability() 
        {
        }

        public Capability(Capability capability)
        {
            this.Name = capability.Name;
            this.Ref = capability.Ref;
            // A new SettingCollection is built either way: a copy of the source's settings, or an
            // empty one when the source has none.
            this.Settings = capability == null || capability.Settings == null ? new SettingCollection() : new SettingCollection(capability.Settings);
            this.Enabled = capability.Enabled;
        }

        void IBuild.Prepare()
        {
            // Replaces any existing settings, so settings added before Prepare are dropped.
            this.Settings = new SettingCollection();
        }
    }
}
