/*
 * Maps a report wizard configuration, which holds the single AliasRootEntityDef flag, to and from
 * XML through LoaderBase. ReportConfigurationLoader nests its output inside a report
 * configuration.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class ReportWizardConfigurationLoader : LoaderBase<ReportWizardConfiguration>
    {
        /// <summary>
        /// The item name must stay ReportWizardConfiguration, because ReportConfigurationLoader
        /// finds the nested element by that name.
        /// </summary>
        public ReportWizardConfigurationLoader() : base("ReportWizardConfiguration", "ReportWizardConfigurations")
        {
        }

        protected override void createFromXml(XElement reportWizardConfigurationXml,
            ReportWizardConfiguration reportWizardConfiguration)
        {
            // The flag is read with GetBool, and on write it is passed with false as the default.
            reportWizardConfiguration.AliasRootEntityDef = reportWizardConfigurationXml.GetBool("AliasRootEntityDef");
        }

        protected override void createXml(ReportWizardConfiguration reportWizardConfiguration, 
                                            XElement reportWizardConfigurationXml)
        {
            reportWizardConfigurationXml.SetValue("AliasRootEntityDef", reportWizardConfiguration.AliasRootEntityDef, false);
        }
    }
}
