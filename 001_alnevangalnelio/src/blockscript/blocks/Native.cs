/*
 * Script block carrying a Name and a SettingCollection; the default constructor starts with an
 * empty collection. Copy goes through the copy constructor, which builds a new SettingCollection
 * from the source's, or an empty one when the source has none.
 */
using alnevan.galnelio.setting;

namespace alnevan.galnelio.blockscript.blocks
{
    public class Native : Block
    {
        #region Construction

        public Native() : base() { Settings = new SettingCollection(); }

        public Native(Native native) : base()
        {
            Name = native.Name;
            Settings = (native == null || native.Settings == null) ? new SettingCollection() : new SettingCollection(native.Settings);
        }

        #endregion


        #region Overrides

        public override string BlockName { get { return "Native"; } }

        public override Block Copy()
        {
            return new Native(this);
        }

        #endregion

        private string _name;
        public string Name { get { return _name; } set { _name = value; } }

        private SettingCollection _settings;
        public SettingCollection Settings { get { return _settings; } set { _settings = value; } }
    }

}
