/*
 * Extends the shared app resource loading with an optional nested ReportWizardConfiguration
 * element. Each direction runs the base work first and then hands the nested part to
 * ReportWizardConfigurationLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.configuration.loader
{
    public class ReportConfigurationLoader : AppResourceLoaderBase<ReportConfiguration>
    {
        public ReportConfigurationLoader() : base("ReportConfiguration", "ReportConfigurations")
        {
        }
        
        protected override void createFromXml(XElement reportConfigurationXml, ReportConfiguration reportConfiguration)
        {
            // The base call fills the common app resource properties before the report-specific
            // part is added.
            base.createFromXml(reportConfigurationXml, reportConfiguration);

            var reportWizardConfigurationLoader = new ReportWizardConfigurationLoader();

            // The wizard section is optional; without it, ReportWizardConfiguration keeps its
            // constructed value.
            if (reportConfigurationXml.Element("ReportWizardConfiguration") != null)
            {
                reportConfiguration.ReportWizardConfiguration =
                    reportWizardConfigurationLoader.CreateFromXml(reportConfigurationXml.Element("ReportWizardConfiguration"));
            }
        }

        protected override void createXml(ReportConfiguration reportConfiguration, XElement reportConfigurationXml)
        {
            base.createXml(reportConfiguration, reportConfigurationXml);

            var reportWizardConfigurationLoader = new ReportWizardConfigurationLoader();
            // The element is always added on write, and it carries the ReportWizardConfiguration
            // name that the reader above looks for.
            reportConfigurationXml.Add(reportWizardConfigurationLoader.CreateXml(reportConfiguration.ReportWizardConfiguration));
        }
    }
}
