using System;
using System.Globalization;
using alnevan.galnelio.pdf.xelement;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XfdfExtensionsTests
    {
        [Fact]
        public void ADateIsWrittenInTheGregorianCalendarUnderAThaiCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                Assert.Equal("D:20240102030405Z", new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).GetXfDfDateTimeString());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
