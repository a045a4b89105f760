/*
 * Fetches the statuses of one signature envelope for an entity through the app-scoped client base
 * and returns them as EnvelopeStatus objects.
 */
using alnevan.galnelio.kpi.domain.apps;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.signature
{
    public class kpiSignaturesClient : kpiClient
    {
        public kpiSignaturesClient(kpiAppClient kpiAppClient)
            : base(kpiAppClient)
        {
        }

        public async Task<IEnumerable<EnvelopeStatus>> EnvelopeStatuses(long entityId, string envelopeId)
        {
            var route = CreateDefaultRoute("v1/internal/domains/{domainKey}/projects/{projectId}/apps/{appName}/signatures/entities/{entityId}/envelopes/{envelopeId}/statuses");
            // entityId goes in as a string, so 42 becomes "42", while envelopeId is used as given.
            route.AddRouteValue("entityId", entityId.ToString());
            route.AddRouteValue("envelopeId", envelopeId);

            return await CreateServiceCall(route, 5).Get<IEnumerable<EnvelopeStatus>>();
        }
    }
}
