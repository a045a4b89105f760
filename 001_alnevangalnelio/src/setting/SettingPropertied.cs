/*
 * Backs a named setting with a property collection: Name reads and writes the "Name" entry, and
 * the setter returns the same instance so calls can chain.
 */
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.ComponentModel;

namespace alnevan.galnelio.setting
{
    [StringProperty("Name")]
    [Bindable(true)]
    public class SettingPropertied : Propertied, IBuild
    {

        #region Constructors

        public SettingPropertied(): base("SettingPropertied") {}

        public SettingPropertied(PropertyCollection properties) : base(properties) { }

        #endregion

        #region Properties

        [Bindable(true)]
        public string Name() { return Properties.String("Name"); }

        public SettingPropertied Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Adds nothing to the base hook, and IBuild.Prepare has no work to do, so building needs
        /// no preparation step.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        void IBuild.Prepare() { }
        #endregion
    }
}
