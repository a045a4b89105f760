/*
 * Presents a calculated trigger as a property bag, storing its three names and its trigger type in
 * the inherited Properties collection under string keys. Each getter reads from Properties on
 * every call, and each fluent setter writes there and returns the instance for chaining. There are
 * no cached child collections, so onPropertiesSet only defers to the base and Prepare has nothing
 * to create.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.entity.data.calculated;
using alnevan.generators;

namespace alnevan.galnelio.entity.data.calculated
{
    [StringProperty("LinkAttributeName")]
    [StringProperty("TriggerAttributeName")]
    [StringProperty("TriggerEntityDefName")]
    [PropertyAttribute<CalculatedTriggerType>("TriggerType")]
    [Bindable(true)]
    public class CalculatedTriggerPropertied : Propertied, IBuild
    {
        /// <summary>
        /// Starts with no stored values; every string getter reads whatever Properties returns for
        /// a missing key.
        /// </summary>
        public CalculatedTriggerPropertied() : base("CalculatedTriggerPropertied")
        {
        }   
        
        /// <summary>
        /// Wraps an existing PropertyCollection, so the getters read values already stored in it.
        /// </summary>
        public CalculatedTriggerPropertied(PropertyCollection properties) : base(properties)
        {
        }   
        
        [Bindable(true)]
        public string LinkAttributeName()
        {
            return Properties.String("LinkAttributeName");
        }
        public CalculatedTriggerPropertied LinkAttributeName(string linkAttributeName)
        {
            Properties.String("LinkAttributeName", linkAttributeName);
            return this;
        }
        
        [Bindable(true)]
        public string TriggerAttributeName()
        {
            return Properties.String("TriggerAttributeName");
        }
        public CalculatedTriggerPropertied TriggerAttributeName(string triggerAttributeName)
        {
            Properties.String("TriggerAttributeName", triggerAttributeName);
            return this;
        }
        
        [Bindable(true)]
        public string TriggerEntityDefName()
        {
            return Properties.String("TriggerEntityDefName");
        }
        public CalculatedTriggerPropertied TriggerEntityDefName(string triggerEntityDefName)
        {
            Properties.String("TriggerEntityDefName", triggerEntityDefName);
            return this;
        }
        
        [Bindable(true)]
        public CalculatedTriggerType TriggerType()
        {
            // A missing or unset trigger type reads as CalculatedTriggerType.Default.
            return Properties.EnumOrDefault<CalculatedTriggerType>("TriggerType", CalculatedTriggerType.Default);
        }
        public CalculatedTriggerPropertied TriggerType(CalculatedTriggerType triggerType)
        {
            Properties.Enum<CalculatedTriggerType>("TriggerType", triggerType);
            return this;
        }
        
        /// <summary>
        /// Only the base behaviour applies, because this type keeps no collection fields to
        /// rebuild.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        /// <summary>
        /// Left empty because every value lives directly in Properties.
        /// </summary>
        void IBuild.Prepare()
        {
        }
    }
}
