/*
 * Builds render URLs and issues render calls for files in the current domain. The URL methods fill
 * route values from Context and the file id, then return the URL without contacting the service.
 * Resubmit and ListViewables perform the request itself.
 */
using alnevan.galnelio.@file;
using System.Threading.Tasks;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.kpi.domain.render;

public class kpiRenderClient : kpiClient
{
    public kpiRenderClient(kpiClient parent) : base(parent)
    {
    }
    /// <summary>
    /// A null profile key or share id becomes an empty string, but AppName is passed as it is.
    /// </summary>
    public string CreateRender3dUrl(string fileGuid)
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/render/3d/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{fileGuid=fileGuid}");
        route.AddRouteValue("domainProfileKey", Context.DomainProfileKey ?? "");
        route.AddRouteValue("domainShareId", Context.DomainShareId ?? "");
        route.AddRouteValue("appName", Context.AppName);
        route.AddRouteValue("fileGuid", fileGuid);
        return CreateServiceCall(route).CreateUrl();
    }

    /// <summary>
    /// Packs the file id, domain key, share id and session token into a FileRequest and places its
    /// ToString form in the single p segment; this template has no domainKey placeholder.
    /// </summary>
    public string CreateRenderMediaPlayerUrl(string fileGuid)
    {
        var request = new FileRequest { ResourceGuid = fileGuid, DomainKey = Context.DomainKey, DomainShareId = Context.DomainShareId ?? "", SessionToken = Context.SessionToken };
        kpiRoute route = CreateDefaultRoute("v1/domains/render/media/mediaplayer/{p=p}");
        route.AddRouteValue("p", request.ToString());
        return CreateServiceCall(route).CreateUrl();
    }

    /// <summary>
    /// Posts with no body and discards the string response.
    /// </summary>
    public async Task Resubmit (string fileGuid)
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/render/files/{fileGuid}/resubmit");
        route.AddRouteValue("fileGuid", fileGuid);
        await CreateServiceCall(route).Post<string>();
    }

    /// <summary>
    /// The handler runs only after the GET completes and receives the response text; if the call
    /// throws, the handler is not invoked.
    /// </summary>
    public async Task ListViewables (Guid fileGuid, Action<string> handler)
    {
        kpiRoute route =  CreateDefaultRoute("v1/domains/{domainKey}/render/3d/viewables/{fileGuid}");
        route.AddRouteValue("fileGuid", fileGuid.ToString());
        var xmlDoc = await CreateServiceCall(route).Get<string>();
        handler(xmlDoc);
    }
}
