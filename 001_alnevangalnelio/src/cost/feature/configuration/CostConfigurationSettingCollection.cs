/*
 * Collection of configuration settings whose items are built through
 * CostConfigurationSetting.Create, so each stored child becomes a CostUnit or Tax subclass
 * according to its property name.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.configuration
{
    public class CostConfigurationSettingCollection
      : PropertiedCollection<CostConfigurationSetting>
    {
        public CostConfigurationSettingCollection(String name)
          : base(name, CostConfigurationSetting.Create)
        { }

        public CostConfigurationSettingCollection(PropertyCollection properties)
          : base(properties, CostConfigurationSetting.Create)
        { }
    }
}
