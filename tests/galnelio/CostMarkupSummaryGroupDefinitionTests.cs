/*
 * Checks that a summary group linked under a CostMarkupSummaryGroupDefinition comes back with its
 * label when a new definition is built from the first definition's property XML.
 */
using alnevan.galnelio.cost.feature.markups;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CostMarkupSummaryGroupDefinitionTests
    {
        [Fact]
        public void SummaryLinksComeBackWhenTheGroupIsReloaded()
        {
            var group = new CostMarkupSummaryGroupDefinition().Label("Total");
            group.Summary(new CostMarkupSummaryGroupDefinition().Label("Labour"));

            var back = new CostMarkupSummaryGroupDefinition(new PropertyCollection(group.Properties.CreateXml()));

            var summary = Assert.Single(back.SummaryGroupDefinitions());
            Assert.Equal("Labour", summary.Label());
        }
    }
}
