/*
 * Checks that Cost.ObservedPaths lists the path named in a value mapping's source condition,
 * Status, and leaves out the mapping's source, Amount.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.cost;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CostObservedPathsTests
    {
        [Fact]
        public void ASourceConditionOnOnePathIsObserved()
        {
            var cost = new Cost().ValueMappings(new ValueMapping()
                .Source("Amount")
                .SourceCondition(new DataCondition().Path("Status").ConditionType(DataConditionType.EqualTo).Value("Open")));

            Assert.Equal(new[] { "Status" }, cost.ObservedPaths());
        }
    }
}
