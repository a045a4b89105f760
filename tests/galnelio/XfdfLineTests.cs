/*
 * Checks that XfdfLine parses its LeaderLength text with a dot as the decimal separator even when
 * the current culture uses a comma.
 */
using System.Globalization;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XfdfLineTests
    {
        [Fact]
        public void ALeaderLengthWithADecimalPointIsReadAsSuchUnderACommaCulture()
        {
            using (new CultureScope(new CultureInfo("de-DE")))
            {
                Assert.Equal(2.5, new XfdfLine { LeaderLength = "2.5" }.LeaderLengthAsDouble);
            }
        }
    }
}
