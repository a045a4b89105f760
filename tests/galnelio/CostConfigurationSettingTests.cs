/*
 * Checks that an entry type filter added to a CostConfigurationSetting survives writing its
 * properties to XML text, parsing that text, and building a new setting from the result.
 */
using System.Linq;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CostConfigurationSettingTests
    {
        [Fact]
        public void AnAddedEntryTypeFilterComesBackAfterReload()
        {
            var setting = new CostConfigurationSetting();
            setting.EntryTypeFilter(new EntryTypeFilter().Value("Labor"));

            var back = new CostConfigurationSetting(PropertyCollection.Parse(setting.Properties.CreateXml().ToString()));

            Assert.Equal("Labor", Assert.Single(back.EntryTypeFilters().ToList()).Value());
        }
    }
}
