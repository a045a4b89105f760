/*
 * Asks the project's currency admin endpoint whether active documents exist, passing three flags
 * as route segments. All three flags default to false. Each one is added as a route value on every
 * call.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.currency
{
    public class kpiCurrencyClient : kpiClient
    {
        public kpiCurrencyClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public Task<bool> HasActiveDocuments(bool ignoreTemplateDocuments = false, bool ignoreChildWithCurrencyOverride = false, bool checkForNonZeroAmounts = false)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/currency/hasActiveDocuments/{ignoreTemplateDocuments}/{ignoreChildWithCurrencyOverride}/{checkForNonZeroAmounts}");
            route.AddRouteValue("ignoreTemplateDocuments", ignoreTemplateDocuments);
            route.AddRouteValue("ignoreChildWithCurrencyOverride", ignoreChildWithCurrencyOverride);
            route.AddRouteValue("checkForNonZeroAmounts", checkForNonZeroAmounts);
            // Returns the Task from Get<bool> directly instead of awaiting it, as the calendar and
            // dashboard clients do.
            return CreateServiceCall(route, 5).Get<bool>(); 
        }
    }
}
