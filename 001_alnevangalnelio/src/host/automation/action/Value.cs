/*
 * Holds an action's value as properties: Scalar and IsNull properties declared by attributes, plus
 * an optional "Object" child collection read and written through the fluent Object methods.
 * Preparation does nothing, and the onPropertiesSet override only defers to the base.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.host.automation.action
{
    [Bindable(true)]
    [StringProperty("Scalar")]
    [BoolProperty("IsNull")]
    public class Value : Propertied, IBuild
    {
        public PropertyCollection Object()
        {
            return Properties.Properties(nameof(Object));
        }

        public Value Object(PropertyCollection properties)
        {
            Properties.Properties(nameof(Object), properties);
            return this;
        }

        #region Propertied
        public Value() : base(nameof(Value))
        {
        }

        public Value(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        void IBuild.Prepare()
        {
            //nop
        }
        #endregion Propertied
    }
}
