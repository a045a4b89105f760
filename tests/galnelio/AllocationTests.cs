/*
 * Checks that each of the three allocation types reports no data when built with defaults. The
 * domain Allocation reports data once Amount is set to 5.
 */
using alnevan.galnelio.kpi.domain.allocations;
using Xunit;
using CapitalPlanAllocation = alnevan.galnelio.kpi.domain.capitalplan.Allocation;

namespace Program.Tests.galnelio
{
    public class AllocationTests
    {
        [Fact]
        public void AnAllocationWithNoAmountHasNoData()
        {
            Assert.False(new Allocation().HasData());
            Assert.False(new AllocationReference().HasData());
            Assert.False(new CapitalPlanAllocation().HasData());
            Assert.True(new Allocation { Amount = 5m }.HasData());
        }
    }
}
