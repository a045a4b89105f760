/*
 * Creates, updates and lists requests for an app and reads the request types. Each call fills
 * route placeholders and sends a GET or a POST with no body.
 */
namespace alnevan.galnelio.kpi.domain.apps.requests
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using alnevan.galnelio.hub.definition.request;
    using alnevan.galnelio.kpi;
    using alnevan.galnelio.kpi.domain.apps;

    public class kpiRequestClient : kpiClient
    {
        public kpiRequestClient(kpiAppClient parent) : base(parent)
        {

        }

        /// <summary>
        /// Sends entityId as the {id} route value in a POST with no body and reads the reply as a
        /// string.
        /// </summary>
        public async Task<string?> Update(long entityId)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/update/{id=id}");
            route.AddRouteValue("id", entityId.ToString());
            return await CreateServiceCall(route).Post<string>();
        }

        /// <summary>
        /// Builds a document request only from route values and posts with no body, reading back
        /// the created Request.
        /// </summary>
        public async Task<Request?> CreateDocumentRequest(
            string name,
            long companyId,
            long contactId,
            string instructions,
            bool allowUpdates)
        {
            // companyId and contactId are passed as long values, and allowUpdates becomes "True"
            // or "False" through bool.ToString under the lowercase key allowupdates.
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/{name=name}/{hubDef=hubDef}/{documentRequest=documentRequest}/{companyId=companyId}/{contactId=contactId}/{instructions=instructions}/{allowupdates=allowupdates}");
            route.AddRouteValue("name", name);
            route.AddRouteValue("companyId", companyId);
            route.AddRouteValue("contactId", contactId);
            route.AddRouteValue("allowupdates", allowUpdates.ToString());
            route.AddRouteValue("instructions", instructions);
            return await CreateServiceCall(route).Post<Request>();
        }

        public async Task<IEnumerable<Request>?> List()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/lists");
            return await CreateServiceCall(route).Get<IEnumerable<Request>>();

        }

        /// <summary>
        /// This route uses the singular request/types segment, unlike the plural requests routes
        /// above.
        /// </summary>
        public async Task<RequestCollection?> Types()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/request/types");
            return await CreateServiceCall(route).Get<RequestCollection>();
        }
    }
}
