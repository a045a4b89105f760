/*
 * Checks In and NotIn with IgnoreCasing set: OPEN matches the record's Open, both alone and inside
 * the comma-separated list "OPEN, Closed".
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ConditionEvaluatorTests
    {
        [Fact]
        public void AnInConditionThatIgnoresCasingMatchesASingleValueOfOtherCase()
        {
            var record = new EntityData();
            record.String("Status", "Open");

            Assert.True(ConditionEvaluator.Evaluate(new DataCondition().Path("Status").ConditionType(DataConditionType.In).Values("OPEN").IgnoreCasing(true), record));
            Assert.True(ConditionEvaluator.Evaluate(new DataCondition().Path("Status").ConditionType(DataConditionType.In).Values("OPEN, Closed").IgnoreCasing(true), record));
            // NotIn with the same single value must be false, because the case-blind match finds
            // Open.
            Assert.False(ConditionEvaluator.Evaluate(new DataCondition().Path("Status").ConditionType(DataConditionType.NotIn).Values("OPEN").IgnoreCasing(true), record));
        }
    }
}
