/*
 * Creates per-folder clients and copies folders in bulk within an app.
 */
namespace alnevan.galnelio.kpi.domain.apps.folders
{
    using System.Threading.Tasks;
    using alnevan.galnelio.common;
    using alnevan.galnelio.hub.definition.folder;
    using alnevan.galnelio.kpi.domain.apps;

    public class kpiFoldersClient : kpiClient
    {
        public kpiFoldersClient(kpiAppClient app) : base(app)
        {
        }

        /// <summary>
        /// Returns a new client for folderId with this client as parent; no request is made.
        /// </summary>
        public kpiFolderClient Folder(long folderId)
        {
            return new kpiFolderClient(this, folderId);
        }

        /// <summary>
        /// Unlike the per-folder routes, this template has no projects segment; options go as the
        /// POST body and a Result comes back.
        /// </summary>
        public async Task<Result?> CopyTo(long targetFolderId, CopyMoveFolderOptions options)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/apps/{appName}/folders/copyto/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route).Post<Result, CopyMoveFolderOptions>(options);
        }
    }
}
