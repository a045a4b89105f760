/*
 * Checks that a CostUnitItemsField in dynamic edit mode, with a new default entry type setting and
 * no tax setting, still expands to at least one column for an empty record.
 */
using System.Linq;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CostUnitItemsFieldTests
    {
        [Fact]
        public void ADynamicFieldWithoutATaxSettingExpandsItsColumns()
        {
            var field = new CostUnitItemsField()
                .Edit(new CostEdit().Mode(CostEditMode.Dynamic))
                .DefaultCostUnitEntryType(new CostUnitEntryTypeSetting());

            var columns = field.ExpandFields(new EntityData()).ToList();

            Assert.NotEmpty(columns);
        }
    }
}
