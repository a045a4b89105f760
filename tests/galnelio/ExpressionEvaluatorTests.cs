/*
 * Checks which engine ExpressionEvaluator uses for a given expression, and that division by zero
 * or an unreadable expression comes back as 0 instead of throwing.
 */
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.directive.variable;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ExpressionEvaluatorTests
    {
        [Fact]
        public void APowerOrACallTheDefaultEngineCannotReadGoesToTheScientificOne()
        {
            // The default engine reads neither ^ nor sqrt: the first goes by the evaluator's
            // pattern, the second after the default engine's error.
            Assert.Equal(8m, ExpressionEvaluator.Evaluate("2^3"));
            Assert.Equal(4m, ExpressionEvaluator.Evaluate("sqrt(16)"));
        }

        [Fact]
        public void APlainExpressionIsComputedByTheDefaultEngine()
        {
            // Standard precedence is expected: 2 * 3 first, then 1 + 6 gives 7.
            Assert.Equal(7m, ExpressionEvaluator.Evaluate("1 + 2 * 3"));
        }

        [Fact]
        public void DivisionByALiteralZeroAndUnreadableExpressionsGiveZero()
        {
            // DetectException is true for a divisor written as (0) and false for 10, while
            // Evaluate of a 0.0 divisor returns 0.
            Assert.True(ExpressionEvaluator.DetectException("5 / (0)"));
            Assert.Equal(0m, ExpressionEvaluator.Evaluate("5 / 0.0"));
            Assert.False(ExpressionEvaluator.DetectException("5 / 10"));
            // Even with the Scientific engine forced, an unclosed parenthesis yields 0.
            Assert.Equal(0m, ExpressionEvaluator.Evaluate("2 ^ (", ExpressionEngineType.Scientific));
        }
    }
}
