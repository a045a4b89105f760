/*
 * Asks the project directory service to create contacts from the groups in selectedGroups. That
 * value goes into the path as one string, and the service's string reply is returned.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.projectdirectory
{
	public class kpiProjectDirectoryClient : kpiClient
	{
		public kpiProjectDirectoryClient(kpiClient parent) : base(parent)
		{ }

		public async Task<string> CreateContactsFromGroups(string selectedGroups)
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/projectdirectory/contactsfromgroup/{selectedGroups=selectedGroups}");

			routeHandler.AddRouteValue("selectedGroups", selectedGroups);

			return await CreateServiceCall(routeHandler).Get<string>();
		}
	}
}
