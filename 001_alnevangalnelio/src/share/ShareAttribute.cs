/*
 * Attribute names for a share entity, covering the participant contact, status, start and end
 * times, permissions, the host app and domain, and partition ids. Many of these strings equal
 * same-named members of ShareXml, and since lookups compare text, either member matches the same
 * name.
 */
namespace alnevan.galnelio.share
{
    public static class ShareAttribute
    {
        public const string ParticipantContact = "ParticipantContact";
        public const string Status = "Status";
        public const string StartDateTime = "StartDateTime";
        public const string EndDateTime = "EndDateTime";
        public const string HostFilterLogText =  "HostFilterLogText";
        public const string PermissionLabel = "PermissionLabel";
        public const string PermissionRoleLabel = "PermissionRoleLabel";
        public const string CopyToExchangeOnClose = "CopyToExchangeOnClose";

        public const string HostAppName = "HostAppName";

        public const string DomainShareId = "DomainShareId";
        public const string HostFilter = "HostFilter";
        public const string HostFilterDataSourceName = "HostFilterDataSourceName";
        public const string HostAppVersion = "HostAppVersion";
        public const string PermissionGroupId = "PermissionGroupId";
        public const string HostDomainUserId = "HostDomainUserId";
        public const string ParticipantPartitionId = "ParticipantPartitionId";
        public const string IsIndividual = "IsIndividual";

        // READY ONLY `Label` Fields
        public const string HostResourceType = "HostResourceType";
        /// <summary>
        /// WorkflowKey and the label names after it continue the group marked read-only above, so a
        /// writable attribute added here would sit inside that group.
        /// </summary>
        public const string WorkflowKey = "WorkflowKey";
        public const string HostAppLabel = "HostAppLabel";
        public const string HostAppListLabel = "HostAppListLabel";
        public const string HostResourceLabel = "HostResourceLabel";
        public const string ParticipantAppListLabel = "ParticipantAppListLabel";
        public const string HostDomainLabel = "HostDomainLabel";
        public const string ParticipantPartitionDomainKey = "ParticipantPartitionDomainKey";
    }
}
