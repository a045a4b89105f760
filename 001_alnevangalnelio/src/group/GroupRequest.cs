/*
 * Carries the options for a group query: boolean switches choosing which extra data to include or
 * filter, plus the target key, the group and app names, and optional lists of group names to
 * include or exclude.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.group
{
    public class GroupRequest
    {
        /// <summary>
        /// Culturize and IncludeAppPermissionFilters start true, and Key starts as an empty
        /// EntityKey, so it is never null after construction. Every other flag starts false, and
        /// both name lists stay null until a caller sets them.
        /// </summary>
        public GroupRequest()
        {
            Culturize = true;
            IncludeAppPermissionFilters = true;
            Key = new EntityKey();
        }

        public string AppName { get; set; }
        public bool Culturize { get; set; }
        public bool HideSystemObjects { get; set; }
        public bool IncludeAdminMembers { get; set; }
        public bool IncludeAppRoleDependencies { get; set; }
        public bool IncludeAppRoles { get; set; }
        public bool IncludeAppPermissionFilters { get; set; }
        public bool IncludeDomainApps { get; set; }
        public bool IncludeDomainReferenceApps { get; set; }
        public bool IncludeHasPermissions { get; set; }
        public bool IncludeMemberCount { get; set; }
        public bool ExcludeFromMessageRecipients { get; set; }
        public bool IncludePermittedOnly { get; set; }
        public bool IncludeTeamForRootPartition { get; set; }
        public bool CheckAdminMembership { get; set; }
        public EntityKey Key { get; set; }
        public string Name { get; set; }
        public List<string> ExcludeGroupNames { get; set; }
        public List<string> IncludeGroupNames { get; set; }
    }
}
