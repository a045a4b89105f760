/*
 * A single named setting of a custom importer's input, stored as two string properties, "Name" and
 * "Value". It has no child nodes, so it adds no onPropertiesSet logic. The getters read straight
 * from the property collection, and the setters return this for chaining.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfigSetting : Propertied
    {
        public ImporterConfigSetting(string name) : base(name)
        {
        }

        public ImporterConfigSetting(property.PropertyCollection properties) :
            base(properties)
        {
        }

        #region Name

        [Bindable(true)]
        public string Name()
        {
            return this.Properties.String("Name");
        }

        public ImporterConfigSetting Name(string name)
        {
            this.Properties.String("Name", name);
            return this;
        }

        #endregion

        #region Value
        
        [Bindable(true)]
        public string Value()
        {
            return this.Properties.String("Value");
        }

        public ImporterConfigSetting Value(string value)
        {
            this.Properties.String("Value", value);
            return this;
        }
        
        #endregion
    }
}
