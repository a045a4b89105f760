/*
 * Holds one group as a plain data object: its labels, invite message texts with their keys,
 * partition and admin-group settings, flags, and lists of admin members, apps, entity actions,
 * action lists and views. GroupController turns server XML into Group instances and back through
 * GroupLoader. The parameterless constructor starts every list and the key empty rather than null.
 * The copy constructor rebuilds each list from element copies, so the new group shares no list
 * instance with its source. All other state sits in private fields behind plain get/set properties
 * that do no checks.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.group
{
    /// <summary>
    /// Links the type to GroupLoader, the same loader GroupController creates to convert groups to
    /// and from XML.
    /// </summary>
    [Loader(typeof(loader.GroupLoader))]
    public class Group : AppResourceBase
    {
        private List<GroupAdminMember> _adminMembers;
        private List<GroupApp> _apps;
        private string _description;
        private List<EntityActionList> _entityActionLists;
        private List<EntityAction> _entityActions;
        private List<EntityView> _entityViews;
        private bool _hasPermissions;
        private long _inheritedPartitionId;
        private long _memberPartitionId;
        private string _inviteMessageBody;
        private string _inviteMessageBodyKey;
        private string _inviteMessageSubject;
        private string _inviteMessageSubjectKey;
        private bool _isCore;
        private bool _isEditable;
        private EntityKey _key;
        private string _label;
        private long _memberCount;
        private string _partitionPath;
        private string _ref;
        private string _sourceAppName;
        private bool _moveToDomainPartition;
        private bool _shouldOverride;
        private string _adminGroupName;
        private long _adminGroupId;
        private bool _excludeFromMessageRecipients;
        private bool _isApprovalRecipient;

        /// <summary>
        /// Starts every list empty and gives the group a fresh EntityKey, so callers can add items
        /// and read Key without null checks; strings stay null, flags false and numbers 0.
        /// </summary>
        public Group()
        {
            AdminMembers = new List<GroupAdminMember>();
            Apps = new List<GroupApp>();
            EntityActions = new List<EntityAction>();
            EntityActionLists = new List<EntityActionList>();
            EntityViews = new List<EntityView>();
            Key = new EntityKey();
        }

        /// <summary>
        /// Lets the base class copy its own part first, then copies the scalar settings by value.
        /// When copyKey is false the copy gets a fresh EntityKey, so it stands as a separate group
        /// rather than another handle on the source's identity. For example, new Group(g, false)
        /// keeps g's Label and the content of its Apps, but not its key.
        /// </summary>
        public Group(Group group, bool copyKey) : base(group)
        {
            Description = group.Description;
            HasPermissions = group.HasPermissions;
            InheritedPartitionId = group.InheritedPartitionId;
            InviteMessageBody = group.InviteMessageBody;
            InviteMessageBodyKey = group.InviteMessageBodyKey;
            InviteMessageSubject = group.InviteMessageSubject;
            InviteMessageSubjectKey = group.InviteMessageSubjectKey;
            IsCore = group.IsCore;
            IsEditable = group.IsEditable;
            Label = group.Label;
            MemberCount = group.MemberCount;
            PartitionPath = group.PartitionPath;
            Ref = group.Ref;
            SourceAppName = group.SourceAppName;
            MoveToDomainPartition = group.MoveToDomainPartition;
            ShouldOverride = group.ShouldOverride;

            // admin group stuff
            AdminGroupId = group.AdminGroupId;
            AdminGroupName = group.AdminGroupName;

            // messaging settings
            ExcludeFromMessageRecipients = group.ExcludeFromMessageRecipients;

            // The null check keeps a keyless source away from the EntityKey copy constructor. That
            // case falls through to a new empty key, exactly as when copyKey is false.
            if (copyKey && group.Key != null)
            {
                Key = new EntityKey(group.Key);
            }
            else
            {
                Key = new EntityKey();
            }
            // Each element is copied through its own copy constructor into a new list, so adding
            // or removing items on the copy leaves the source's lists unchanged. A null source
            // list becomes an empty list rather than null.
            AdminMembers = new List<GroupAdminMember>();
            if (group.AdminMembers != null)
            {
                foreach (GroupAdminMember groupAdminMember in group.AdminMembers)
                {
                    AdminMembers.Add(new GroupAdminMember(groupAdminMember));
                }
            }

            // Same null-to-empty rebuild; each GroupApp copy also rebuilds its own Roles list.
            Apps = new List<GroupApp>();
            if (group.Apps != null)
            {
                foreach (GroupApp groupApp in group.Apps)
                {
                    Apps.Add(new GroupApp(groupApp));
                }
            }

            // Same rebuild for entity action lists, entity actions and entity views, each through
            // that type's copy constructor.
            EntityActionLists = new List<EntityActionList>();
            if (group.EntityActionLists != null)
            {
                foreach (EntityActionList childMenu in group.EntityActionLists)
                {
                    EntityActionLists.Add(new EntityActionList(childMenu));
                }
            }

            EntityActions = new List<EntityAction>();
            if (group.EntityActions != null)
            {
                foreach (EntityAction entityAction in group.EntityActions)
                {
                    EntityActions.Add(new EntityAction(entityAction));
                }
            }

            EntityViews = new List<EntityView>();
            if (group.EntityViews != null)
            {
                foreach (EntityView entityView in group.EntityViews)
                {
                    EntityViews.Add(new EntityView(entityView));
                }
            }
        }
        /// <summary>
        /// The list setters accept any value, null included, so the non-null lists set up by the
        /// constructors can be replaced later. This is why the copy constructor checks every source
        /// list for null.
        /// </summary>
        public List<GroupAdminMember> AdminMembers
        {
            get { return _adminMembers; }
            set { _adminMembers = value; }
        }

        public List<GroupApp> Apps
        {
            get { return _apps; }
            set { _apps = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public List<EntityActionList> EntityActionLists
        {
            get { return _entityActionLists; }
            set { _entityActionLists = value; }
        }

        public List<EntityAction> EntityActions
        {
            get { return _entityActions; }
            set { _entityActions = value; }
        }

        public List<EntityView> EntityViews
        {
            get { return _entityViews; }
            set { _entityViews = value; }
        }

        public bool HasPermissions
        {
            get { return _hasPermissions; }
            set { _hasPermissions = value; }
        }

        public long InheritedPartitionId
        {
            get { return _inheritedPartitionId; }
            set { _inheritedPartitionId = value; }
        }

        public long MemberPartitionId
        {
            get { return _memberPartitionId; }
            set { _memberPartitionId = value; }
        }

        public string InviteMessageBody
        {
            get { return _inviteMessageBody; }
            set { _inviteMessageBody = value; }
        }

        /// <summary>
        /// The subject and body keys are stored beside the literal texts and copied separately from
        /// them; nothing in this class links a key to its text.
        /// </summary>
        public string InviteMessageBodyKey
        {
            get { return _inviteMessageBodyKey; }
            set { _inviteMessageBodyKey = value; }
        }

        public string InviteMessageSubject
        {
            get { return _inviteMessageSubject; }
            set { _inviteMessageSubject = value; }
        }

        public string InviteMessageSubjectKey
        {
            get { return _inviteMessageSubjectKey; }
            set { _inviteMessageSubjectKey = value; }
        }

        public bool IsCore
        {
            get { return _isCore; }
            set { _isCore = value; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        /// <summary>
        /// GroupController reads Key.PartitionId and Key.Id from this when it removes a group. It
        /// also reads the same key parts from a GroupRequest's Key when fetching groups.
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// A stored number, not counted from AdminMembers or any other list in this class; it
        /// changes only when it is set.
        /// </summary>
        public long MemberCount
        {
            get { return _memberCount; }
            set { _memberCount = value; }
        }

        public string PartitionPath
        {
            get { return _partitionPath; }
            set { _partitionPath = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public string SourceAppName
        {
            get { return _sourceAppName; }
            set { _sourceAppName = value; }
        }

        public bool MoveToDomainPartition
        {
            get { return _moveToDomainPartition; }
            set { _moveToDomainPartition = value; }
        }


        public bool ShouldOverride
        {
            get { return _shouldOverride; }
            set { _shouldOverride = value; }
        }

        /// <summary>
        /// AdminGroupName and AdminGroupId are set independently, and nothing here keeps the two in
        /// agreement.
        /// </summary>
        public string AdminGroupName
        {
            get
            {
                return _adminGroupName;
            }
            set
            {
                _adminGroupName = value;
            }
        }

        public long AdminGroupId
        {
            get
            {
                return _adminGroupId;
            }
            set
            {
                _adminGroupId = value;
            }
        }

        public bool ExcludeFromMessageRecipients
        {
            get { return _excludeFromMessageRecipients; }
            set { _excludeFromMessageRecipients = value; }
        }

        public bool IsApprovalRecipient
        {
            get { return _isApprovalRecipient; }
            set { _isApprovalRecipient = value; }
        }
    }
}
