/*
 * Attribute names for a share invitation workflow item, split by prefix into Host names and
 * Participant names. The Host names cover app, domain, partition, initiator, resource and share;
 * the Participant names cover contact, display name and partition. The invitation message and the
 * permission role label complete the set. The members are in alphabetical order, which makes a
 * duplicate easy to spot when adding one.
 */
namespace alnevan.galnelio.share
{
    public static class ShareInviteWorkflowItemAttribute
    {
        public const string HostAppLabel = "HostAppLabel";
        public const string HostAppName = "HostAppName";
        public const string HostAppVersion = "HostAppVersion";
        public const string HostDomainKey = "HostDomainKey";
        public const string HostDomainLabel = "HostDomainLabel";
        public const string HostDomainPartitionId = "HostDomainPartitionId";
        public const string HostInitiatorDisplayName = "HostInitiatorDisplayName";
        public const string HostPartitionId = "HostPartitionId";
        public const string HostPartitionLabel = "HostPartitionLabel";
        public const string HostResourceType = "HostResourceType";
        public const string HostShareLabel = "HostShareLabel";
        public const string InvitationMessage = "InvitationMessage";
        public const string ParticipantContact = "ParticipantContact";
        public const string ParticipantDisplayName = "ParticipantDisplayName";
        public const string ParticipantPartitionDomainKey = "ParticipantPartitionDomainKey";
        public const string ParticipantPartitionId = "ParticipantPartitionId";
        public const string PermissionRoleLabel = "PermissionRoleLabel";
    }
}
