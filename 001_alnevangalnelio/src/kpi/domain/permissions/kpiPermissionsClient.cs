using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.permissionexplorer.repository;

namespace alnevan.galnelio.kpi.domain.permissions
{
    /// <summary>
    /// Permission queries that pass the domain key and project id explicitly.
    /// </summary>
    public class kpiPermissionsClient : kpiClient
    {
        public kpiPermissionsClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        { }

        /// <summary>
        /// Gets the Permission Explorer Data accessible by the caller inside a given project
        /// </summary>
        /// <param name="domainKey">Domain key indentifier (not null)</param>
        /// <param name="projectId">Root object ID Project (All + project content will be taken to account)</param>
        /// <returns></returns>
        public async Task<PermissionExplorerData> GetPermissionExplorerDataAsync(string domainKey, long projectId)
        {
            kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/permissions/getpermissionexplorerdata");
            // Explicit values set the placeholders from the arguments instead of the client
            // context.
            routeHandler.AddRouteValue("domainKey", domainKey);
            routeHandler.AddRouteValue("projectId", projectId);

            // ConfigureAwait(false) skips the captured context, so callers that block on the
            // result do not deadlock on a UI or ASP.NET context.
            return await CreateServiceCall(routeHandler).Get<PermissionExplorerData>()
                                                        .ConfigureAwait(false);

        }

        /// <summary>
        /// Returns a DataResult that indicates <b>if the caller</b> has the requested permission level to the related entity inside the related project
        /// </summary>
        /// <param name="domainKey">Domain key indentifier (not null)</param>
        /// <param name="projectId">Root object ID Project (All + project content will be taken to account)</param>
        /// <param name="entityId">Target Entity ID (a file or a folder)</param>
        /// <param name="operationName">Authorization operation names</param>
        /// <returns>Data result of type <see cref="bool"/></returns>
        public async Task<DataResult<bool>> HasEntityAndAppOperationPermission(string domainKey, long projectId, long entityId, string operationName)
        {
            // The check covers one entity and one named operation; the operation name is a path
            // segment.
            kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/entities/{entityId}/permissions/hasentityandappoperation/{operationName}");
            routeHandler.AddRouteValue("domainKey", domainKey);
            routeHandler.AddRouteValue("projectId", projectId);
            routeHandler.AddRouteValue("entityId", entityId);
            routeHandler.AddRouteValue("operationName", operationName);

            // The answer comes wrapped in a DataResult, so the caller should read the outcome
            // before the bool value.
            return await CreateServiceCall(routeHandler).Get<DataResult<bool>>()
                                                        .ConfigureAwait(false);
        }
    }
}
