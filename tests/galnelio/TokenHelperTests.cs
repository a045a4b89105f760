/*
 * Checks that TokenHelper, with no token handler set up, returns a bracketed token unchanged, both
 * from CreateTokenized and in the Tokenized text of CreatePreCultured.
 */
using alnevan.galnelio.culture;
using alnevan.galnelio.token;
using Xunit;

namespace Program.Tests.galnelio
{
    public class TokenHelperTests
    {
        [Fact]
        public void WithoutAHandlerCreateTokenizedLeavesTheTokenAsWritten()
        {
            var codes = CultureCodes.GetCultureCodes("en-US", "en-US");

            Assert.Equal("Hello [name]", TokenHelper.CreateTokenized(codes, "Hello [name]"));
        }

        [Fact]
        public void WithoutAHandlerCreatePreCulturedLeavesTheTokenAsWritten()
        {
            Assert.Equal("Hello [name]", TokenHelper.CreatePreCultured("Hello [name]").Tokenized);
        }
    }
}
