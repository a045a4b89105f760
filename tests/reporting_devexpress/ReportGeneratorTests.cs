/*
 * Tests for the report generator, built through ReportGeneratorProvider with the temp folder and
 * English strings. Data comes from in-memory JSON record holders, and variables come from a
 * provider holding one ReportTitle entry. Log reports built from LogInfo field definitions are
 * checked for band order, cell bindings and formats, the running total, header and footer texts,
 * widths and CSV export. App reports are loaded from XML saved from an XtraReport and checked for
 * which JSON sources get data, how parameters are kept or reset, and which bands are kept. Every
 * holder is finished after its records are added and before any report is made from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.reporting;
using alnevan.localization;
using alnevan.reporting.devexpress;
using alnevan.reporting.devexpress.Generation;
using DevExpress.DataAccess.Json;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.reporting_devexpress
{
    public class ReportGeneratorTests
    {
        /// <summary>
        /// Variable provider whose indexer returns null for unknown names instead of throwing;
        /// Values is exposed so a test can remove ReportTitle and then reset parameters.
        /// </summary>
        private sealed class Variables : IVariableProvider
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object> { { "ReportTitle", "Issues" } };

            public Dictionary<string, object> Values => _values;

            public object this[string name] => _values.TryGetValue(name, out var value) ? value : null;
        }

        /// <summary>
        /// Builds a record with only Title and Done attributes; the Amount field used in the first
        /// test therefore has no data in its record.
        /// </summary>
        private static FetchRecord record(string title, bool done)
        {
            return new FetchRecord { attributes = new FetchRecordAttributeDictionary { { "Title", title }, { "Done", done } } };
        }

        /// <summary>
        /// Saves the layout into memory with SaveLayoutToXml and decodes the bytes as UTF-8, giving
        /// the XML string that CreateAppReport takes.
        /// </summary>
        private static string layoutXml(XtraReport layout)
        {
            var xml = new MemoryStream();
            layout.SaveLayoutToXml(xml);
            return Encoding.UTF8.GetString(xml.ToArray());
        }

        private static ReportGenerator generator()
        {
            // The localize function kBuilder's report view gives the generator: 003's strings in "en".
            var localization = new LocalizationController();
            return (ReportGenerator)new ReportGeneratorProvider(Path.GetTempPath()).CreateReportGenerator("en", key => localization.Get(key, "en"));
        }

        [Fact]
        public void ALogReportHasACellPerFieldInItsFormatBetweenTheStandardHeaderAndFooter()
        {
            var logInfo = new LogInfo().Name("Issues").Label("Issues")
                .FieldDef(new FieldDef().Name("Title").Label("Title").Path("Title").DataType(EntityAttributeDataType.Text))
                .FieldDef(new FieldDef().Name("Done").Label("Done").Path("Done").DataType(EntityAttributeDataType.Boolean))
                .FieldDef(new FieldDef().Name("Amount").Label("Amount").Path("Amount").DataType(EntityAttributeDataType.Float));
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Issues" };
            holder.AddRecords(new[] { record("First", true) });
            holder.Finish();

            using (var report = (Report)generator().CreateLogReport(logInfo, holder, new Variables()))
            {
                var xtraReport = report.XtraReport;
                // The order expected in Bands: the table header and detail built from the fields
                // come first, then the standard header, the summary footer and the standard
                // footer.
                Assert.Equal(new[] { "TableHeader", "DetailBand", "AlnevanHeader", "ReportFooterBandSummary", "AlnevanFooter" },
                    xtraReport.Bands.Select(b => b.Name));
                // The CSV companion report holds only the table header and the detail, so its
                // export has column titles and rows only, as the last test shows.
                Assert.Equal(new[] { "TableHeader", "DetailBand" }, report.CsvXtraReport.Bands.Select(b => b.Name));
                Assert.Equal("Issues", xtraReport.Parameters["ReportTitle"].Value);
                // ReportTitle takes its value from Variables and is hidden, so it is not offered
                // as a prompt.
                Assert.False(xtraReport.Parameters["ReportTitle"].Visible);

                var cells = xtraReport.Bands.OfType<DetailBand>().Single().Controls.OfType<XRTable>().Single().Rows.Single().Cells;
                // Each field type maps to its own binding: text is the plain field, a boolean
                // becomes an Iif that prints Yes or No, and a float is the plain field.
                Assert.Equal(new[] { "[Title]", "Iif([Done] == True, 'Yes', 'No')", "[Amount]" },
                    cells.Select(c => c.ExpressionBindings.Single().Expression));
                // Only the float cell gets a format; "{0:n2}" prints 2.5 as "2.50".
                Assert.Equal(new[] { null, null, "{0:n2}" }, cells.Select(c => c.TextFormatString));

                var total = (XRLabel)xtraReport.Bands.OfType<ReportFooterBand>().Single().Controls.Single();
                // sumCount counts the Title values, and SummaryRunning.Report makes the count run
                // over the whole report rather than per group or page.
                Assert.Equal("'Total Items  ' + sumCount([Title])", total.ExpressionBindings.Single().Expression);
                Assert.Equal(SummaryRunning.Report, total.Summary.Running);

                var header = xtraReport.Bands.OfType<PageHeaderBand>().Single().Controls;
                Assert.Equal("View Issues", header.OfType<XRLabel>().Single(l => l.Name == "DataViewValue").Text);
                var footer = xtraReport.Bands.OfType<PageFooterBand>().Single().Controls;
                Assert.Equal("powered by", footer.OfType<XRLabel>().Single(l => l.Name == "PoweredByText").Text);
                // The page number prints as DevExpress prints a NumberOfTotal page info: its format given the page and the page count.
                var pageInfo = footer.OfType<XRPageInfo>().Single();
                Assert.Equal(PageInfo.NumberOfTotal, pageInfo.PageInfo);
                // The format string takes the page number as {0} and the page count as {1}.
                Assert.Equal("Page 1 of 3", string.Format(pageInfo.TextFormatString, 1, 3));
            }
        }

        [Fact]
        public void ALogReportTableFillsTheWidthBetweenTheMarginsAndItsViewLabelKeepsItsWidthAfterAnAppReport()
        {
            var logInfo = new LogInfo().Name("Issues").Label("Issues")
                .FieldDef(new FieldDef().Name("Title").Label("Title").Path("Title").DataType(EntityAttributeDataType.Text))
                .FieldDef(new FieldDef().Name("Done").Label("Done").Path("Done").DataType(EntityAttributeDataType.Boolean));
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Issues" };
            // An empty but finished holder is enough here, since only layout sizes are checked.
            holder.Finish();
            var reportGenerator = generator();

            // The app report is made first and stays alive while the log report is built, so this
            // checks that handling an app report does not change the next log report's layout.
            using (reportGenerator.CreateAppReport(layoutXml(new XtraReport()), holder, new Variables()))
            using (var report = (Report)reportGenerator.CreateLogReport(logInfo, holder, new Variables()))
            {
                var xtraReport = report.XtraReport;
                var table = xtraReport.Bands.OfType<DetailBand>().Single().Controls.OfType<XRTable>().Single();
                // The table is expected to span the page width less 40 units, within two decimal
                // places.
                Assert.Equal(xtraReport.PageWidth - 40f, table.WidthF, 2);
                var header = xtraReport.Bands.OfType<PageHeaderBand>().Single().Controls;
                Assert.Equal(400f, header.OfType<XRLabel>().Single(l => l.Name == "DataViewValue").WidthF);
            }
        }

        [Fact]
        public void AnAppReportFillsTheJsonSourceOfTheHolderNameAndLeavesTheOthersEmpty()
        {
            var layout = new XtraReport();
            var orders = new JsonDataSource { Name = "Orders" };
            var other = new JsonDataSource { Name = "Other" };
            // Two JSON sources are in the layout, with Orders set as the report's data source; the
            // holder is also named Orders.
            DataSourceManager.AddDataSources(layout, orders, other);
            layout.DataSource = orders;
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.AddRecords(new[] { record("First", true), record("Second", false) });
            holder.Finish();

            using (var report = (Report)generator().CreateAppReport(layoutXml(layout), holder, new Variables()))
            {
                var sources = DataSourceManager.GetDataSources(report.XtraReport, false).OfType<JsonDataSource>().ToList();
                // Sources are matched by name: Orders gets a CustomJsonSource holding exactly the
                // holder's JSON, and Other keeps a null JsonSource.
                Assert.Equal(holder.GetData(), ((CustomJsonSource)sources.Single(s => s.Name == "Orders").JsonSource).Json);
                Assert.Null(sources.Single(s => s.Name == "Other").JsonSource);
                // ReportTitle is added from Variables even though the layout defined no such
                // parameter.
                Assert.Equal("Issues", report.XtraReport.Parameters["ReportTitle"].Value);
            }
        }

        [Fact]
        public void AnAppReportKeepsStoredParameterValuesTheProviderLeavesEmptyUntilTheyAreReset()
        {
            var layout = new XtraReport();
            // A parameter stored in the layout with a value; Variables has no PartitionLabel
            // entry.
            layout.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter { Name = "PartitionLabel", Value = "Stored" });
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.Finish();
            var variables = new Variables();
            var reportGenerator = generator();

            using (var report = (Report)reportGenerator.CreateAppReport(layoutXml(layout), holder, variables))
            {
                // Although the provider returns null for PartitionLabel, the stored "Stored"
                // survives report creation.
                Assert.Equal("Stored", report.XtraReport.Parameters["PartitionLabel"].Value);
                Assert.Equal("Issues", report.XtraReport.Parameters["ReportTitle"].Value);

                variables.Values.Remove("ReportTitle");
                // After ReportTitle is removed, the reset is expected to set both parameters to
                // the provider's null, overwriting stored values too.
                reportGenerator.ResetDefaultReportParameters(report.XtraReport, variables);
                Assert.Null(report.XtraReport.Parameters["PartitionLabel"].Value);
                Assert.Null(report.XtraReport.Parameters["ReportTitle"].Value);
            }
        }

        [Fact]
        public void AnAppReportKeepsThePageHeaderOfItsLayoutAndAddsTheStandardFooter()
        {
            var layout = new XtraReport();
            // The layout brings its own page header; the report should keep this one as its only
            // page header rather than add the standard one.
            layout.Bands.Add(new PageHeaderBand { Name = "OwnHeader" });
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.Finish();

            using (var report = (Report)generator().CreateAppReport(layoutXml(layout), holder, new Variables()))
            {
                Assert.Equal("OwnHeader", report.XtraReport.Bands.OfType<PageHeaderBand>().Single().Name);
                // The standard footer is still added, as the only page footer.
                Assert.Equal("AlnevanFooter", report.XtraReport.Bands.OfType<PageFooterBand>().Single().Name);
            }
        }

        [Fact]
        public async Task ALogReportExportsItsTableAsCsvAndAReportExportedAfterItStillFollowsItsLayout()
        {
            var logInfo = new LogInfo().Name("Issues").Label("Issues")
                .FieldDef(new FieldDef().Name("Title").Label("Title").Path("Title").DataType(EntityAttributeDataType.Text));
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            // The title holds a comma, so the CSV writer must quote it.
            holder.AddRecords(new[] { record("First, then", true) });
            holder.Finish();
            var layout = new XtraReport();
            var orders = new JsonDataSource { Name = "Orders" };
            DataSourceManager.AddDataSources(layout, orders);
            layout.DataSource = orders;
            layout.Bands.Add(new PageHeaderBand { Controls = { new XRLabel { Text = "Orders" } } });
            layout.Bands.Add(new DetailBand { Controls = { new XRLabel { ExpressionBindings = { new ExpressionBinding("Text", "[Title]") } } } });

            var log = new MemoryStream();
            var csv = new MemoryStream();
            var reportGenerator = generator();
            using (var logReport = reportGenerator.CreateLogReport(logInfo, holder, new Variables()))
            using (var report = reportGenerator.CreateAppReport(layoutXml(layout), holder, new Variables()))
            {
                await logReport.ExportReportAsync(ResourceFormat.Csv, log, true);
                await report.ExportReportAsync(ResourceFormat.Csv, csv, false);
            }

            // The log CSV has one header line and one quoted data line with CRLF endings; only
            // Title is exported because the LogInfo defines only that field.
            Assert.Equal("Title\r\n\"First, then\"\r\n", Encoding.UTF8.GetString(log.ToArray()));
            // The report's own page header and the standard footer (its run info empty) are in its CSV.
            Assert.Equal("Orders\r\n\"First, then\"\r\npowered by,\r\n", Encoding.UTF8.GetString(csv.ToArray()));
        }
    }
}
