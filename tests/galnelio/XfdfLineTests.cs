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
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(2.5, new XfdfLine { LeaderLength = "2.5" }.LeaderLengthAsDouble);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
