/*
 * Resource holding report settings in a ReportWizardConfiguration, with ReportConfigurationLoader
 * named as its loader.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(ReportConfigurationLoader))]
    public class ReportConfiguration : AppResourceBase
    {
        private ReportWizardConfiguration _reportWizardConfiguration;
        public ReportWizardConfiguration ReportWizardConfiguration
        {
            get { return _reportWizardConfiguration; }
            set { _reportWizardConfiguration = value; }
        }

        public ReportConfiguration()
        {
            ReportWizardConfiguration = new ReportWizardConfiguration();
        }

        /// <summary>
        /// Chains to the parameterless constructor, then replaces its wizard settings with a copy
        /// of the source's, or a fresh default when the source has none.
        /// </summary>
        public ReportConfiguration(ReportConfiguration reportConfiguration) : this()
        {
            ReportWizardConfiguration = reportConfiguration.ReportWizardConfiguration == null ? new ReportWizardConfiguration() : new ReportWizardConfiguration(reportConfiguration.ReportWizardConfiguration);
        }
    }
}
