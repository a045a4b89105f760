/*
 * Round-trips an XElementAppResource through a loader built with the ReportXml and ReportXmls
 * element names, checking that its inner content text comes back unchanged.
 */
using alnevan.galnelio.appresource;
using Xunit;

namespace Program.Tests.galnelio
{
    public class XElementAppResourceLoaderTests
    {
        [Fact]
        public void AReportNameKeepsItsValueThroughSaveAndLoad()
        {
            var loader = new XElementAppResourceLoader("ReportXml", "ReportXmls");
            var report = new XElementAppResource { InnerContent = "Monthly Costs" };

            XElementAppResource back = loader.CreateFromXml(loader.CreateXml(report));

            Assert.Equal("Monthly Costs", back.InnerContent);
        }
    }
}
