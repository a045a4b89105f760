/*
 * Report-wizard settings holding a single flag, AliasRootEntityDef, with a copy constructor and
 * ReportWizardConfigurationLoader named as its loader.
 */
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(ReportWizardConfigurationLoader))]
    public class ReportWizardConfiguration
    {
        private bool _aliasRootEntityDef;

        public bool AliasRootEntityDef 
        {
            get { return _aliasRootEntityDef;  }
            set { _aliasRootEntityDef = value; }
        }

        public ReportWizardConfiguration()
        {

        }

        public ReportWizardConfiguration(ReportWizardConfiguration reportWizardConfiguration)
        {
            AliasRootEntityDef = reportWizardConfiguration.AliasRootEntityDef;
        }
    }
}
