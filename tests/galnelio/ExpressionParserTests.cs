/*
 * Checks that a closing brace with no opening token before it leaves the whole input as one plain
 * string, unchanged.
 */
using alnevan.galnelio.hub.expression;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ExpressionParserTests
    {
        [Fact]
        public void AClosingBraceWithNoOpenTokenStaysText()
        {
            var expression = ExpressionParser.Parse("Pay 5} now");

            Assert.Equal(ParsedExpressionType.String, expression.Type);
            Assert.Equal("Pay 5} now", expression.StringValue);
        }
    }
}
