/*
 * Deletes, copies, moves, renames and describes one folder of an app, identified by Id. Every
 * route template here contains {folderId}, but no method sets it; its value comes only from the
 * addDefaultRouteValues override. Every method issues a GET with no body, including the ones that
 * change data, and all but Info read back a Result.
 */
namespace alnevan.galnelio.kpi.domain.apps.folders
{
    using System.Threading.Tasks;
    using alnevan.galnelio.common;
    using alnevan.galnelio.kpi.domain.apps;

    public class kpiFolderClient : kpiClient
    {
        public long Id { get; protected set; }

        public kpiFolderClient(kpiFoldersClient folders, long id) : base(folders)
        {
            Id = id;
        }

        public async Task<Result?> Delete()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/delete");
            return await CreateServiceCall(route).Get<Result>();
        }

        /// <summary>
        /// Copies this folder under targetFolderId; the id goes into the route as text, so 15
        /// becomes "15".
        /// </summary>
        public async Task<Result?> CopyTo(long targetFolderId)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/copyto/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route).Get<Result>();
        }

        public async Task<Result?> MoveTo(long targetFolderId)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/moveto/{targetFolderId=targetFolderId}");
            route.AddRouteValue("targetFolderId", targetFolderId.ToString());
            return await CreateServiceCall(route).Get<Result>();
        }

        /// <summary>
        /// This method places newFolderName in the route unchanged.
        /// </summary>
        public async Task<Result?> Rename(string newFolderName)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/rename/{newFolderName=newFolderName}");
            route.AddRouteValue("newFolderName", newFolderName);
            return await CreateServiceCall(route).Get<Result>();
        }

        public async Task<FolderInfo?> Info()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/info");
            return await CreateServiceCall(route).Get<FolderInfo>();
        }

        /// <summary>
        /// Fills folderId from Id, so Id 15 gives "15"; this override does not call the base
        /// version.
        /// </summary>
        internal override void addDefaultRouteValues(kpiRoute route)
        {
            route.AddRouteValue("folderId", Id.ToString());
        }
    }
}
