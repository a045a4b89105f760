/*
 * Base for named settings, carrying only the Name that SettingCollection uses as its key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.setting
{
    [Abstract]
    public class Setting
    {
        private string _name;

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Setting()
        {
        }

        public Setting(Setting setting)
        {
            Name = setting.Name;
        }

        /// <summary>
        /// Throws unless a subclass overrides it. SettingCollection's copy constructor calls Copy
        /// on every entry, so one plain Setting makes the whole collection copy fail.
        /// </summary>
        public virtual Setting Copy()
        {
            throw new NotSupportedException();
        }
    }
}
