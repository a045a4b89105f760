/*
 * Checks that an empty CostBreakdownResult still yields exactly one header column, and that its
 * GroupType is None.
 */
using alnevan.galnelio.cost.costbreakdown;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CostBreakdownResultTests
    {
        [Fact]
        public void AResultWithoutColumnsGivesTheBlankHeaderColumn()
        {
            var result = new CostBreakdownResult();

            var column = Assert.Single(result.HeaderColumns());

            Assert.Equal(CostBreakdownColumn.GroupTypes.None, column.GroupType());
        }
    }
}
