/*
 * Checks the XML helper extensions. A string from ToSafeString still parses and keeps its child
 * elements with a control character replaced. A number and a date written with SetValue read back
 * through ToReader under cultures that use a comma decimal separator or put the day first.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XmlHelperTests
    {
        [Fact]
        public void ASafeStringKeepsTheChildElements()
        {
            var xml = new XElement("Root", new XElement("Child", "a\u0001b"));

            var safe = XElement.Parse(xml.ToSafeString());

            Assert.Equal("a b", (string)safe.Element("Child"));
        }

        [Fact]
        public void AWrittenDoubleReadsBackUnderACommaCulture()
        {
            var xml = new XElement("Font");
            xml.SetValue("Size", 1.5);

            using (new CultureScope(new CultureInfo("de-DE")))
            {
                Assert.Equal(1.5, xml.ToReader(true).GetDouble("Size"));
            }
        }

        [Fact]
        public void AWrittenDateReadsBackUnderADayFirstCulture()
        {
            var xml = new XElement("File");
            xml.SetValue("Created", new DateTime(2009, 6, 5, 13, 45, 30));

            using (new CultureScope(new CultureInfo("en-GB")))
            {
                Assert.Equal(new DateTime(2009, 6, 5, 13, 45, 30), xml.ToReader(true).GetDateTime("Created", DateTime.MinValue));
            }
        }
    }
}
