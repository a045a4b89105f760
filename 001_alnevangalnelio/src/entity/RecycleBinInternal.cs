/*
 * Keeps three boolean switches for recycle-bin handling in a property collection. Each switch has
 * two methods: the parameterless one reads the flag and falls back to false when it is absent, and
 * the one-argument one writes it and returns the same instance so calls can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class RecycleBinInternal : Propertied
    {
        /// <summary>
        /// Starts a new collection under the name Internal; any flag not yet written reads as false
        /// through BoolOrDefault.
        /// </summary>
        public RecycleBinInternal() : base("Internal")
        {
        }

        public RecycleBinInternal(PropertyCollection properties) : base(properties)
        {
            
        }

        [Bindable(true)]
        public bool DisableEntityEvents()
        {
            return Properties.BoolOrDefault("DisableEntityEvents", false).Value;
        }

        public RecycleBinInternal DisableEntityEvents(bool disable)
        {
            Properties.Bool("DisableEntityEvents", disable);
            return this;
        }

        [Bindable(true)]
        public bool DisableValidation()
        {
            return Properties.BoolOrDefault("DisableValidation", false).Value;
        }

        public RecycleBinInternal DisableValidation(bool disable)
        {
            Properties.Bool("DisableValidation", disable);
            return this;
        }

        [Bindable(true)]
        public bool PermanentDelete()
        {
            return this.Properties.BoolOrDefault("PermanentDelete", false).Value;
        }

        public RecycleBinInternal PermanentDelete(bool isPermanent)
        {
            this.Properties.Bool("PermanentDelete", isPermanent); 
            return this;
        }
    }
}
