/*
 * XML names for a share record. They cover its type and key; host details for app, resource,
 * share, initiator, domain and filter; participant details for resource, partition and labels;
 * permission and group ids; workflow keys; and the status with start and end times. Many of these
 * strings equal same-named members of ShareAttribute, so both classes match the same text.
 */
namespace alnevan.galnelio.share.loader
{
    public static class ShareXml
    {
        public const string Share = "Share";
        public const string Shares = "Shares";
        public const string Type = "Type";
        public const string Key = "Key";
        public const string DomainShareId = "DomainShareId";
        public const string HostAppName = "HostAppName";
        public const string HostAppVersion = "HostAppVersion";
        /// <summary>
        /// HostResource, HostResourceKey and HostResourceType are three distinct names, and so are
        /// HostShare and HostShareKey. Using the bare name where the Key form is meant matches a
        /// different node.
        /// </summary>
        public const string HostResource = "HostResource";
        public const string HostResourceKey = "HostResourceKey";
        public const string HostResourceType = "HostResourceType";
        public const string HostShare = "HostShare";
        public const string HostShareKey = "HostShareKey";
        public const string HostInitiatorDomainUserId = "HostInitiatorDomainUserId";
        public const string HostDomainLabel = "HostDomainLabel";
        public const string HostDomainUserId = "HostDomainUserId";
        public const string InvitationMessage = "InvitationMessage";
        public const string Participant = "Participant";
        public const string ParticipantPartitionId = "ParticipantPartitionId";
        /// <summary>
        /// ParticipantResource and ParticipantResourceKey follow the same pairing of a bare name
        /// and a Key name as the host resource names.
        /// </summary>
        public const string ParticipantResource = "ParticipantResource";
        public const string ParticipantResourceKey = "ParticipantResourceKey";
        public const string ParticipantCompanyLabel = "ParticipantCompanyLabel";
        public const string ParticipantContactLabel = "ParticipantContactLabel";
        public const string ParticipantAppListLabel = "ParticipantAppListLabel";
        public const string ParticipantPartitionDomainKey = "ParticipantPartitionDomainKey";
        public const string PermissionGroupId = "PermissionGroupId";
        public const string ShareGroupId = "ShareGroupId";
        /// <summary>
        /// GroupKeys is plural and is a separate name from ShareGroupId and PermissionGroupId
        /// above.
        /// </summary>
        public const string GroupKeys = "GroupKeys";
        public const string WorkflowKey = "WorkflowKey";
        public const string InstallAppWorkflowKey = "InstallAppWorkflowKey";
        public const string MenuItem = "MenuItem";
        public const string HostFilter = "HostFilter";
        public const string HostFilterDataSourceName = "HostFilterDataSourceName";
        public const string HostFilterLogText = "HostFilterLogText";
        public const string CopyToExchangeOnClose = "CopyToExchangeOnClose";
        public const string ParticipantInboundShareKey = "ParticipantInboundShareKey";
        public const string DeclinedBy = "DeclinedBy";
        public const string MappedAppListLabel = "MappedAppListLabel";
        public const string SourcePartitionName = "SourcePartitionName";
        public const string HostCompany = "HostCompany";
        public const string Status = "Status";
        public const string MappedPartition = "MappedPartition";
        public const string StartDateTime = "StartDateTime";
        public const string EndDateTime = "EndDateTime";
        public const string PermissionLabel = "PermissionLabel";
        public const string PermissionRoleLabel = "PermissionRoleLabel";
        public const string HostAppListLabel = "HostAppListLabel";
        public const string HostAppListDetailLabel = "HostAppListDetailLabel";
        public const string HostAppLabel = "HostAppLabel";
        public const string HostFilterName = "HostFilterName";
        public const string IsIndividual = "IsIndividual";
        /// <summary>
        /// The members are not sorted, so search the whole class for an existing name before adding
        /// one.
        /// </summary>
        public const string HostAppListKey = "HostAppListKey";
    }
}
