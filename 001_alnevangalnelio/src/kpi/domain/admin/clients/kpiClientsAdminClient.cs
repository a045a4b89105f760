namespace alnevan.galnelio.kpi.domain.admin.clients {
    using alnevan.galnelio.kpi;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// 
    ///  Methods for client admin
    /// 
    /// </summary>
    public class kpiClientsAdminClient : kpiClient {

        /// <summary>
        /// The parent passed in is handed to the base client, which is expected to supply the
        /// shared context that the route overrides read.
        /// </summary>
        public kpiClientsAdminClient(kpiClient parent) : base(parent) {
        }

        /// <summary>
        /// Get all project clients within the specified domain.
        /// </summary>
        /// <returns>List of client info</returns>
        public async Task<IEnumerable<ClientInfo>> GetDomainClientsAsync() {
            // Only {domainKey} appears here, so a project id added by the override below is
            // ignored for this route.
            var route = CreateDefaultRoute("host/domains/{domainKey}/admin/clients");
            return await CreateServiceCall(route).Get<IEnumerable<ClientInfo>>();
        }

        /// <summary>
        /// Get the client information for the specified project.
        /// </summary>
        /// <returns>Client information</returns>
        public async Task<ClientInfo> GetProjectClientAsync() {
            // {projectId} is filled by addDefaultRouteValues from Context.PartitionId, so a
            // partition must be set before calling.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/clients/current");
            return await CreateServiceCall(route).Get<ClientInfo>();
        }

        /// <summary>
        /// Inherit the client information for the specified project.
        /// </summary>
        /// <returns>Client information</returns>
        public async Task<ClientInfo> InheritProjectClientAsync() {
            // Sent as a PUT with no body. The server is asked to drop the project's own client and
            // return the inherited one.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/clients/inherit");
            return await CreateServiceCall(route).Put<ClientInfo>();
        }

        /// <summary>
        /// Override the project client
        /// </summary>
        /// <param name="clientInfo"></param>
        public async Task<bool> OverrideProjectClientAsync(ClientInfo clientInfo) {
            // The bool result is whatever the PUT call reports, not the stored client.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/clients/override");
            return await CreateServiceCall(route).Put(clientInfo);
        }

        /// <summary>
        /// Add a domain client.
        /// </summary>
        /// <param name="clientInfo"></param>
        public async Task<ClientInfo> AddDomainClientAsync(ClientInfo clientInfo) {
            var route = CreateDefaultRoute("host/domains/{domainKey}/admin/clients/add");
            return await CreateServiceCall(route).Post<ClientInfo, ClientInfo>(clientInfo);
        }

        /// <summary>
        /// Base values go in first; the projectId value is then added on top of them.
        /// </summary>
        internal override void addDefaultRouteValues(kpiRoute route) {
            // Add default route values
            base.addDefaultRouteValues(route);

            // Add project id for legacy support where routes don't contain it
            if (Context.PartitionId != null) {
                // When PartitionId is null, no projectId value is added, so project routes keep
                // their {projectId} placeholder.
                route.AddRouteValue("projectId", Context.PartitionId);
            }
        }
    }
}
