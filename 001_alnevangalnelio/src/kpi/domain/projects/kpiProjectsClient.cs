/*
 * Wraps project-level service calls: open info, project info, navigation children, templates,
 * copy/move partition validation and start info. Each method builds a route from a template and
 * performs a Get or Post typed to the expected result. Only the validation call sets route values
 * itself; the others add none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.kpi.account.internals.start;

namespace alnevan.galnelio.kpi.domain.projects
{
	public class kpiProjectsClient : kpiClient
	{
		public kpiProjectsClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
		{
		}

		public async Task<ProjectOpenInfo> ProjectOpenInfo()
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/openinfo");

			return await CreateServiceCall(routeHandler).Get<ProjectOpenInfo>();
		}

		public async Task<ProjectInfo> ProjectInfo()
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/info");
			// The second argument to CreateServiceCall is 4 * 60, which is 240. LegacyProjectInfo
			// and PrintQRCodeToPDF pass the same value.
			return await CreateServiceCall(routeHandler, 4 * 60).Get<ProjectInfo>();
		}

		public async Task<IEnumerable<ProjectInfo>> NavigationChildren()
		{
			kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/navigationChildren");

			return await CreateServiceCall(routeHandler).Get<IEnumerable<ProjectInfo>>();
		}

		public async Task<IEnumerable<ProjectInfo>> Templates()
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/templates");

			return await CreateServiceCall(routeHandler).Get<IEnumerable<ProjectInfo>>();
		}

		/// <summary>
		/// NOTE: Mirror of ProjectInfo that uses the new (/v1) api
		/// </summary>
		/// <returns></returns>
		public async Task<ProjectInfo> LegacyProjectInfo()
		{
			// The route has an extra "projects" segment before "info", so it hits a different path
			// from ProjectInfo() while reading the same type.
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/projects/info");

			return await CreateServiceCall(routeHandler, 4 * 60).Get<ProjectInfo>();
		}

        
        public async Task<CopyMoveValidationResult> IsCopyMovePartitionValid(long sourcePartitionId, long targetPartitionId, IEnumerable<string> partitionNames)
        {
            // In the interpolated string, doubled braces produce the literal {domainKey},
            // {sourcePartitionId:long} and {targetPartitionId:long} placeholders; nothing is
            // interpolated.
            kpiRoute routeHandler = CreateDefaultRoute($"host/domains/{{domainKey}}/projects/isCopyMovePartitionValid/{{sourcePartitionId:long}}/{{targetPartitionId:long}}");
            routeHandler.AddRouteValue("sourcePartitionId", sourcePartitionId);
            routeHandler.AddRouteValue("targetPartitionId", targetPartitionId);
            // partitionNames is turned into an array with ToArray and sent as the body. A null
            // sequence throws there, before any call is made.
            return await CreateServiceCall(routeHandler).Post<CopyMoveValidationResult, string[]>(partitionNames.ToArray());
        }

		/// <summary>
		/// Unlike most methods here, this one returns the service call's task without awaiting it.
		/// </summary>
		public Task<StartProjectInfo> Start()
        {
            kpiRoute routeHandler = CreateDefaultRoute($"host/domains/{{domainKey}}/projects/{{projectId}}/start");
            return CreateServiceCall(routeHandler).Get<StartProjectInfo>();
        }
    }
}
