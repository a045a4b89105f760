/*
 * Wraps one action of a cost configuration setting. Its only value is the optional "Disabled"
 * flag, which is kept in Properties.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.configuration
{
    public class CostConfigurationSettingAction
      : Propertied
    {
        public new static class
        Names
        {
            public const string
            CostConfigurationSettingAction = nameof(CostConfigurationSettingAction);
        }

        public CostConfigurationSettingAction(String name)
          : base(name)
        { }

        public CostConfigurationSettingAction(PropertyCollection properties)
          : base(properties)
        { }

        /// <summary>Gets "Disabled" optional value.</summary>
        public Boolean Disabled()
        {
            // A missing key reads as false: BoolOrDefault supplies false as the default, and
            // .Value unwraps the result.
            return Properties.BoolOrDefault("Disabled", false).Value;
        }

        /// <summary>Sets "Disabled" optional value.</summary>
        /// <param name="disabled" xml:lang="en">"Disabled" value.</param>
        /// <returns>The class instance.</returns>
        public CostConfigurationSettingAction Disabled(Boolean disabled)
        {
            Properties.Bool("Disabled", disabled);
            return this;
        }

        /// <summary>
        /// Only the base step runs, because this class caches no fields; Disabled is read from
        /// Properties on every call.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
