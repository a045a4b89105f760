/*
 * XML element names for the sync settings document, each value equal to its member name.
 * FolderPartitionId has the same value as the name in the sync folder request, so both use one
 * element name.
 */
namespace alnevan.galnelio.plangrid
{
    public static class PlanGridSettingsXml
    {
        public const string PlanGridSettings = "PlanGridSettings";
        public const string SyncWithPlanGrid = "SyncWithPlanGrid";
        public const string LastSyncDateTime = "LastSyncDateTime";
        public const string PlanGridSyncAccount = "PlanGridSyncAccount";
        public const string PlanGridSyncAccountKey = "PlanGridSyncAccountKey";
        public const string PlanGridSyncAccountId = "PlanGridSyncAccountId";
        public const string PlanGridSyncAccountLabel = "PlanGridSyncAccountLabel";
        public const string FolderPartitionId = "FolderPartitionId";
        public const string IsPlanGridInstalled = "IsPlanGridInstalled";
    }
}
