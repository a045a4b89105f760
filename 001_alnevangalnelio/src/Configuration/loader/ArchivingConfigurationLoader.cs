/*
 * Reads and writes the two values of an ArchivingConfiguration, a partition id and an archived
 * flag, as child elements of its XML element.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader {
	public class ArchivingConfigurationLoader : LoaderBase<ArchivingConfiguration> {
		public ArchivingConfigurationLoader() : base( "ArchivingConfiguration", "ArchivingConfigurations" ) {
		}

		/// <summary>
		/// No base implementation is called on read or write; only these two children are touched.
		/// </summary>
		protected override void createFromXml( XElement archivingConfigurationXml, ArchivingConfiguration archivingConfiguration ) {
			archivingConfiguration.PartitionId = archivingConfigurationXml.GetLong( "PartitionId" );
			archivingConfiguration.IsArchived = archivingConfigurationXml.GetBool( "IsArchived" );
		}

		protected override void createXml( ArchivingConfiguration archivingConfiguration, XElement archivingConfigurationXml ) {
			archivingConfigurationXml.SetValue( "PartitionId", archivingConfiguration.PartitionId );
			archivingConfigurationXml.SetValue( "IsArchived", archivingConfiguration.IsArchived );
		}
	}
}
