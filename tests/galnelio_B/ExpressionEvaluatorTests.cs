using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.directive.variable;
using Xunit;

namespace Program.Tests.galnelio_B
{
    public class ExpressionEvaluatorTests
    {
        [Fact]
        public void AScientificExpressionIsComputedThroughMXparser()
        {
            Assert.Equal(10.35m, ExpressionEvaluator.Evaluate("2^3 + round(2.345, 2)"));
            Assert.Equal(3m, ExpressionEvaluator.Evaluate("root(3, 27)", ExpressionEngineType.Scientific));
        }

        [Fact]
        public void APlainExpressionIsComputedByTheDefaultEngine()
        {
            Assert.Equal(7m, ExpressionEvaluator.Evaluate("1 + 2 * 3"));
            Assert.Equal(2.5m, ExpressionEvaluator.Evaluate("(10 - 5) / 2"));
        }

        [Fact]
        public void AFunctionTheDefaultEngineLacksFallsBackToTheScientificOne()
        {
            Assert.Equal(4m, ExpressionEvaluator.Evaluate("sqrt(16)"));
        }

        [Fact]
        public void DivisionByALiteralZeroAndUnreadableExpressionsGiveZero()
        {
            Assert.True(ExpressionEvaluator.DetectException("5 / (0)"));
            Assert.Equal(0m, ExpressionEvaluator.Evaluate("5 / 0.0"));
            Assert.False(ExpressionEvaluator.DetectException("5 / 10"));
            Assert.Equal(0m, ExpressionEvaluator.Evaluate("2 ^ (", ExpressionEngineType.Scientific));
        }
    }
}
