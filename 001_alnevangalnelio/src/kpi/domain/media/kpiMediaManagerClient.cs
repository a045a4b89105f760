using System.Collections.Generic;
using Task = System.Threading.Tasks.Task;
using System.Threading.Tasks;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.media;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.media
{
	/// <summary>
	/// MediaManager operations are highly problematic, mostly because MediaManager objects are a mutant landscape of inheretly different types, so any
	/// time we attempt to give a consistent result, we way overcompensate on the
	/// server, meanwhile, the client has to exclude, and then organize into "Buckets", and comare revisions, and rewrite flags where the server
	/// had them right in the first place.
	/// </summary>

	public class kpiMediaManagerClient : kpiClient
	{
		public kpiMediaManagerClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
		{ }

		/// <summary>
		/// File items are serialized to XML and posted as a string body.
		/// </summary>
		public async Task<bool> Create(IEnumerable<FileItem> fileItems)
		{
			FileItemLoader loader = new FileItemLoader();

			var fileItemXml = loader.CreateListXml(fileItems).ToString();

			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/mediamanager/create");

			return await CreateServiceCall(routeHandler).Post<bool, string>(fileItemXml);

		}

        /// <summary>
        /// Metadata for the given files comes back as a propertied collection built from the same
        /// XML body.
        /// </summary>
        public async Task<PropertiedCollection<MediaMetadata>> GetMetadata(IEnumerable<FileItem> fileItems)
        {
            FileItemLoader loader = new FileItemLoader();

            var fileItemXml = loader.CreateListXml(fileItems).ToString();

            kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/mediamanager/getmetadata");

            return await CreateServiceCall(routeHandler).Post<PropertiedCollection<MediaMetadata>, string>(fileItemXml);
            
        }
    }
}
