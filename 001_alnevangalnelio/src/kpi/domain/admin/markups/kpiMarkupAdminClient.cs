/*
 * Reads and saves markup stamp configurations for a project through host routes. Lookups cover all
 * stamps, one stamp by id, the apps available for stamps, and the stamp fields for one app.
 * SaveStamp posts a whole configuration and returns the configuration the service sends back.
 */
namespace alnevan.galnelio.kpi.domain.admin.markups;

using alnevan.galnelio.annotations.stamps.configuration;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class kpiMarkupAdminClient : kpiClient
{
    public kpiMarkupAdminClient(kpiClient parent)
        : base(parent)
    {
    }

    public async Task<List<MarkupStampConfiguration>> GetAvailableStamps()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/markups/stamps");
        return await CreateServiceCall(route).Get<List<MarkupStampConfiguration>>();
    }

    public async Task<MarkupStampConfiguration> GetStamp(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/markups/stamps/id/{id:long?}");
        // The id is added in its string form to fill the optional long placeholder.
        route.AddRouteValue("id", id.ToString());
        return await CreateServiceCall(route).Get<MarkupStampConfiguration>();
    }

    public async Task<List<StampField>> GetStampAppInfo(string appName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/markups/stampAppInfo/{appName}");
        route.AddRouteValue("appName", appName);
        return await CreateServiceCall(route).Get<List<StampField>>();
    }

    public async Task<List<Tuple<string, string>>> GetAvailableStampApps()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/markups/stampApps");
        // The result is a list of string pairs, as returned by the stampApps route.
        return await CreateServiceCall(route).Get<List<Tuple<string, string>>>();
    }

    public async Task<MarkupStampConfiguration> SaveStamp(MarkupStampConfiguration stampConfig)
    {
        kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/markups/stamps/id/{id:long?}");
        // The whole configuration is sent as the request body, and the response is read back as a
        // MarkupStampConfiguration.
        return await CreateServiceCall(route)
            .Post<MarkupStampConfiguration, MarkupStampConfiguration>(stampConfig);
    }
}
