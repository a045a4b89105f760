/*
 * Requests navigation links for a set of entities from the host navigation service. Both methods
 * join the entity ids into one comma-separated path value and post with no body. Each returns the
 * service call's task directly rather than awaiting it. Only the anonymous variant has a combine
 * segment in its route.
 */
using alnevan.galnelio.navigation;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.navigation
{
    /// <summary>
    /// Navigation client
    /// </summary>
    public class kpiNavigationClient : kpiClient
    {
        public kpiNavigationClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        { }

        public Task<List<NavigationLinkResult>> CreateAnonymousLinks(IEnumerable<long> entityIds, bool combine)
        {
            kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/navigation/createAnonymousLinks/{entityIds=entityIds}/{combine:bool?}");

            // For example, ids 12 and 40 give "12,40". An empty sequence gives an empty string,
            // and a null sequence throws from Select before any call is made.
            string entityIdStr = string.Join(",", entityIds.Select(x => $"{x}"));
            routeHandler.AddRouteValue("entityIds", entityIdStr);
            // The combine argument sets the route value: false gives "false", true gives "true".
            if (!combine)
                routeHandler.AddRouteValue("combine", "false");
            else
                routeHandler.AddRouteValue("combine", "true");

            return CreateServiceCall(routeHandler).Post<List<NavigationLinkResult>>();
        }
        public Task<List<NavigationLinkResult>> CreateNavigationLinks(IEnumerable<long> entityIds, bool combine)
        {
            kpiRoute routeHandler = CreateDefaultRoute("host/domains/{domainKey}/navigation/createNavigationLinks/{entityIds=entityIds}");

            string entityIdStr = string.Join(",", entityIds.Select(x => $"{x}"));
            routeHandler.AddRouteValue("entityIds", entityIdStr);

            return CreateServiceCall(routeHandler).Post<List<NavigationLinkResult>>();
        }
    }
}
