/*
 * Loads a report whose data source schema is stored as escaped text, saves it and loads it again,
 * checking that the schema's ampersand is a single decoded character at each step.
 */
using System.Xml.Linq;
using alnevan.galnelio.report;
using alnevan.galnelio.report.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ReportLoaderTests
    {
        [Fact]
        public void AReportWhoseSchemaNamesAnAmpersandSavesAndLoadsWithIt()
        {
            var loader = new ReportLoader();
            // After XML parsing, the text of DataSourceSchema is itself markup for a Schema
            // element whose Name attribute holds an encoded ampersand.
            var stored = XElement.Parse("<Report Name=\"Costs\"><DataSourceSchema>&lt;Schema Name=\"Parts &amp;amp; Labour\" /&gt;</DataSourceSchema></Report>");
            Report report = loader.CreateFromXml(stored);

            XElement saved = loader.CreateXml(report);
            Report back = loader.CreateFromXml(saved);

            // In the saved report the schema is a real child element, so its Name attribute reads
            // as the plain character.
            Assert.Equal("Parts & Labour", saved.Element("DataSourceSchema").Element("Schema").Attribute("Name").Value);
            Assert.Equal("Parts & Labour", XElement.Parse(back.DataSourceSchema).Attribute("Name").Value);
            // Saving the reloaded report again must not throw.
            loader.CreateXml(back);
        }
    }
}
