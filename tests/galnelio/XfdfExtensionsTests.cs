/*
 * Checks that GetXfDfDateTimeString writes a UTC time with Gregorian year digits and a trailing Z
 * under a Thai culture, whose default calendar is the Buddhist one.
 */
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
            using (new CultureScope(new CultureInfo("th-TH")))
            {
                Assert.Equal("D:20240102030405Z", new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc).GetXfDfDateTimeString());
            }
        }
    }
}
