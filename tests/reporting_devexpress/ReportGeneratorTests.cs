using System;
using System.Collections.Generic;
using System.Globalization;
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
using alnevan.reporting.devexpress;
using alnevan.reporting.devexpress.Generation;
using DevExpress.DataAccess.Json;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.reporting_devexpress
{
    public class ReportGeneratorTests
    {
        private sealed class Variables : IVariableProvider
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object> { { "ReportTitle", "Issues" } };

            public Dictionary<string, object> Values => _values;

            public object this[string name] => _values.TryGetValue(name, out var value) ? value : null;
        }

        private static FetchRecord record(string title, bool done)
        {
            return new FetchRecord { attributes = new FetchRecordAttributeDictionary { { "Title", title }, { "Done", done } } };
        }

        private static string layoutXml(XtraReport layout)
        {
            var xml = new MemoryStream();
            layout.SaveLayoutToXml(xml);
            return Encoding.UTF8.GetString(xml.ToArray());
        }

        private static ReportGenerator generator()
        {
            return (ReportGenerator)new ReportGeneratorProvider(Path.GetTempPath()).CreateReportGenerator("en", key => key);
        }

        [Fact]
        public async Task CreateLogReport_has_a_column_per_field_and_the_rows_in_its_csv()
        {
            var logInfo = new LogInfo().Name("Issues").Label("Issues")
                .FieldDef(new FieldDef().Name("Title").Label("Title").Path("Title").DataType(EntityAttributeDataType.Text))
                .FieldDef(new FieldDef().Name("Done").Label("Done").Path("Done").DataType(EntityAttributeDataType.Boolean));
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Issues" };
            holder.AddRecords(new[] { record("First", true), record("Second, with comma", false), record("Third", true) });
            holder.Finish();
            var generator = new ReportGeneratorProvider(Path.GetTempPath()).CreateReportGenerator("en", key => key);

            using (var report = (Report)generator.CreateLogReport(logInfo, holder, new Variables()))
            {
                var cells = report.XtraReport.Bands.OfType<DetailBand>().Single().Controls.OfType<XRTable>().Single().Rows.Single().Cells;
                Assert.Equal(2, cells.Count);
                Assert.Equal("[Title]", cells[0].ExpressionBindings.Single().Expression);

                var csv = new MemoryStream();
                await report.ExportReportAsync(ResourceFormat.Csv, csv, true);
                var lines = Encoding.UTF8.GetString(csv.ToArray()).TrimEnd().Split("\r\n");
                Assert.Equal(new[] { "Title,Done", "First,Label_Yes", "\"Second, with comma\",Label_No", "Third,Label_Yes" }, lines);
            }
        }

        [Fact]
        public async Task CreateAppReport_fills_the_layout_json_source_of_the_holder_name_and_leaves_the_others_empty()
        {
            var layout = new XtraReport();
            var orders = new JsonDataSource { Name = "Orders" };
            var other = new JsonDataSource { Name = "Other" };
            DataSourceManager.AddDataSources(layout, orders, other);
            layout.DataSource = orders;
            var detail = new DetailBand { HeightF = 20 };
            detail.Controls.Add(new XRLabel { ExpressionBindings = { new ExpressionBinding("Text", "[Title]") } });
            layout.Bands.Add(detail);
            var xml = new MemoryStream();
            layout.SaveLayoutToXml(xml);

            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.AddRecords(new[] { record("First", true), record("Second", false) });
            holder.Finish();
            var generator = new ReportGeneratorProvider(Path.GetTempPath()).CreateReportGenerator("en", key => key);

            using (var report = (Report)generator.CreateAppReport(Encoding.UTF8.GetString(xml.ToArray()), holder, new Variables()))
            {
                var sources = DataSourceManager.GetDataSources(report.XtraReport, false).OfType<JsonDataSource>().ToList();
                Assert.Null(sources.Single(s => s.Name == "Other").JsonSource);
                Assert.Equal("Issues", report.XtraReport.Parameters["ReportTitle"].Value);

                var text = new MemoryStream();
                await report.ExportReportAsync(ResourceFormat.Txt, text, false);
                var lines = Encoding.UTF8.GetString(text.ToArray()).Split("\r\n");
                Assert.Contains("First", lines);
                Assert.Contains("Second", lines);
            }
        }

        [Fact]
        public async Task CreateLogReport_prints_a_number_field_with_two_decimals()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var logInfo = new LogInfo().Name("Costs").Label("Costs")
                .FieldDef(new FieldDef().Name("Amount").Label("Amount").Path("Amount").DataType(EntityAttributeDataType.Number));
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Costs" };
            holder.AddRecords(new[] { new FetchRecord { attributes = new FetchRecordAttributeDictionary { { "Amount", 2.5m } } } });
            holder.Finish();

            using (var report = (Report)generator().CreateLogReport(logInfo, holder, new Variables()))
            {
                var csv = new MemoryStream();
                await report.ExportReportAsync(ResourceFormat.Csv, csv, true);
                Assert.Equal(new[] { "Amount", "2.50" }, Encoding.UTF8.GetString(csv.ToArray()).TrimEnd().Split("\r\n"));
                await Assert.ThrowsAsync<NotImplementedException>(() => report.ExportReportAsync(ResourceFormat.Xod, new MemoryStream(), true));
            }
            CultureInfo.CurrentCulture = culture;
        }

        [Fact]
        public void CreateAppReport_keeps_stored_parameter_values_the_provider_leaves_empty_until_they_are_reset()
        {
            var layout = new XtraReport();
            layout.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter { Name = "PartitionLabel", Value = "Stored" });
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.Finish();
            var variables = new Variables();
            var reportGenerator = generator();

            using (var report = (Report)reportGenerator.CreateAppReport(layoutXml(layout), holder, variables))
            {
                Assert.Equal("Stored", report.XtraReport.Parameters["PartitionLabel"].Value);
                Assert.Equal("Issues", report.XtraReport.Parameters["ReportTitle"].Value);

                variables.Values.Remove("ReportTitle");
                reportGenerator.ResetDefaultReportParameters(report.XtraReport, variables);
                Assert.Null(report.XtraReport.Parameters["PartitionLabel"].Value);
                Assert.Null(report.XtraReport.Parameters["ReportTitle"].Value);
            }
        }

        [Fact]
        public void CreateAppReport_keeps_the_page_header_of_the_layout_and_adds_the_standard_footer()
        {
            var layout = new XtraReport();
            layout.Bands.Add(new PageHeaderBand { Name = "OwnHeader" });
            var holder = new MemoryDataSourceData(ReportDataSourceType.JSON) { Name = "Orders" };
            holder.Finish();

            using (var report = (Report)generator().CreateAppReport(layoutXml(layout), holder, new Variables()))
            {
                Assert.Equal("OwnHeader", report.XtraReport.Bands.OfType<PageHeaderBand>().Single().Name);
                Assert.Equal("AlnevanFooter", report.XtraReport.Bands.OfType<PageFooterBand>().Single().Name);
            }
        }
    }
}
