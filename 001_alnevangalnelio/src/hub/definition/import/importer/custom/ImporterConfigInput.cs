/*
 * Input side of a custom importer configuration. It holds a list of name-value settings in a
 * "Settings" child node and a list of sheet descriptions in a "Sheets" child node. Each list is
 * created as a property-backed collection on its first add and rebuilt from the stored node in
 * onPropertiesSet. Settings and sheets added through the fluent methods are therefore written into
 * this object's property collection.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfigInput : Propertied
    {
        /// <summary>
        /// Typed as IList, but every assignment shown stores a PropertiedCollection, so additions
        /// go into the property tree.
        /// </summary>
        private IList<ImporterConfigSetting> _settings;
        private IList<ImporterConfigInputSheet> _sheets;
        
        public ImporterConfigInput(string name) : base(name)
        {
        }
        
        public ImporterConfigInput(property.PropertyCollection properties) : base(properties)
        {
        }
        
        [Bindable(true)]
        public IEnumerable<ImporterConfigSetting> Settings()
        {
            // Yields an empty sequence instead of null while no settings exist, and does not
            // create the node.
            return _settings ?? Enumerable.Empty<ImporterConfigSetting>();
        }
        
        public ImporterConfigInput Setting(ImporterConfigSetting setting)
        {
            if (_settings == null) _settings = new PropertiedCollection<ImporterConfigSetting>(Properties.New("Settings"));
            _settings.Add(setting);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<ImporterConfigInputSheet> Sheets()
        {
            return _sheets ?? Enumerable.Empty<ImporterConfigInputSheet>();
        }
        
        public ImporterConfigInput Sheet(ImporterConfigInputSheet sheet)
        {
            if (_sheets == null) _sheets = new PropertiedCollection<ImporterConfigInputSheet>(Properties.New("Sheets"));
            _sheets.Add(sheet);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var settingsProperty = this.Properties.Properties("Settings");
            if (settingsProperty != null) {
                _settings = new PropertiedCollection<ImporterConfigSetting>(settingsProperty);
            }
            var sheetsProperty = this.Properties.Properties("Sheets");
            if (sheetsProperty != null) {
                _sheets = new PropertiedCollection<ImporterConfigInputSheet>(sheetsProperty);
            }    
        }
    }
}
