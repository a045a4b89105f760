/*
 * Checks that the XDocExtensions helpers write and read a double consistently while the current
 * culture uses a comma as its decimal separator.
 */
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XDocExtensionsTests
    {
        [Fact]
        public void ADoubleIsReadInvariantlyUnderACommaCulture()
        {
            // Cloning the invariant culture and swapping its separators gives a culture in which
            // 1.5 prints as 1,5.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            using (new CultureScope(comma))
            {
                var xml = new XElement("Font");
                xml.SetValue("Size", 1.5);

                Assert.Equal(1.5, xml.GetDouble("Size", 0));
            }
        }
    }
}
