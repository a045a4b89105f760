/*
 * Carries the reply of kpiFolderClient.Info, wrapping the folder's HubInfo.
 */
namespace alnevan.galnelio.kpi.domain.apps.folders
{
    public class FolderInfo
    {

        public HubInfo? HubInfo { get; set; }

    }
}
