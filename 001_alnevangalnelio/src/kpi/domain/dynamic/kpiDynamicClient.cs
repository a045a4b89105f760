/*
 * Reads and deletes project lookup lists by name through the dynamic endpoints. The lookup list
 * name goes into the route path. The delete is sent as a GET call and its outcome comes back
 * wrapped in DataResult<bool>.
 */
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.definition.visual.dynamic;

namespace alnevan.galnelio.kpi.domain.dynamic;

public class kpiDynamicClient :kpiClient
{
    public kpiDynamicClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public Task<LookupListInfo> GetLookupListInfo(string lookupListName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/dynamic/lookuplist/get/{lookupListName}");
        route.AddRouteValue("lookupListName", lookupListName);
        return CreateServiceCall(route, 5).Get<LookupListInfo>();
    }

    public Task<DataResult<bool>> DeleteLookupList(string lookupListName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/dynamic/lookuplist/delete/{lookupListName}");
        route.AddRouteValue("lookupListName", lookupListName);
        // Uses Get, not Post, so the deletion is requested with an HTTP GET.
        return CreateServiceCall(route, 5).Get<DataResult<bool>>();
    }


}
