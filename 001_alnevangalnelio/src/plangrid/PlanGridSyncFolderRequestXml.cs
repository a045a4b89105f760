/*
 * XML names for a sync folder request: the root, the folder partition and the domain.
 */
namespace alnevan.galnelio.plangrid
{
    public static class PlanGridSyncFolderRequestXml
    {
        public const string PlanGridSyncFolderRequest = "PlanGridSyncFolderRequest";
        public const string FolderPartitionId = "FolderPartitionId";
        public const string DomainId = "DomainId";
    }
}
