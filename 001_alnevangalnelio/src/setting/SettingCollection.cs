/*
 * Keeps settings in a dictionary keyed by Name, so each name holds at most one setting and a later
 * Add replaces an earlier one. The copy constructor copies each entry through Copy.
 */
using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.setting
{
    public class SettingCollection : IEnumerable<Setting>
    {
        private Dictionary<string,Setting> _settings;

        public int Count
        {
            get
            {
                return _settings.Count;
            }
        }

        public SettingCollection()
        {
            _settings = new Dictionary<string, Setting>();
        }

        public SettingCollection(SettingCollection settingCollection)
        {
            _settings = new Dictionary<string, Setting>();

            foreach (KeyValuePair<string, Setting> setting in settingCollection._settings)
            {
                // Copy gives the new collection its own instances, so for the subclasses shown,
                // changing a value here leaves the source alone.
                _settings[setting.Key] = setting.Value.Copy();
            }
        }

        public T Get<T>(string name) where T : Setting
        {
            if (!_settings.ContainsKey(name))
            {
                return null;
            }

            // Returns null both for an unknown name and for a setting of another type, e.g.
            // Get<IntegerSetting> on a name that holds a BooleanSetting.
            return _settings[name] as T;
        }

        public void Add(Setting setting)
        {
            _settings[setting.Name] = setting;
        }

        public IEnumerator<Setting> GetEnumerator()
        {
            return _settings.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _settings.Values.GetEnumerator();
        }
    }
}
