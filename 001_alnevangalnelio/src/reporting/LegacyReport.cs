/*
 * A report type that wraps a report object kept as XML in its property collection, alongside a
 * name, with fluent setters that return the same LegacyReport.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.reporting
{
    [Bindable(true)]
    public class LegacyReport : ReportBase
    {
        public LegacyReport Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public Report Report()
        {
            return Properties.Xml<Report>(Names.Report);
        }

        public LegacyReport Report(Report report)
        {
            Properties.Xml("LegacyReport.ReportXml", report);
            return this;
        }

        public LegacyReport()
            : base(Names.LegacyReport)
        { }

        public LegacyReport(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// LegacyReport is the root name that the parameterless constructor gives; Report is the
        /// key the Report() getter reads.
        /// </summary>
        public static class Names
        {
            public const string LegacyReport = "LegacyReport";
            public const string Report = "Report";
        }

        #region Backing Data

        private static ReportLoader _reportLoader = new ReportLoader();

        #endregion
    }
}
