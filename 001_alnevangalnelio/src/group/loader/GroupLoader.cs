/*
 * Reads and writes a full group definition on top of AppResourceLoaderBase. It maps the group's
 * fields, its composite key and five optional child lists, each delegated to its own loader
 * created fresh per call. On read, a list is assigned only when its container element exists. On
 * write, apps and admin members are skipped when empty, while the three entity lists are written
 * whenever they are non-null.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.group.loader
{
    public class GroupLoader : AppResourceLoaderBase<Group>
    {
        public GroupLoader() : base("Group", "Groups") {}

        protected override void createFromXml(XElement groupXml, Group group)
        {
            // The base call runs before the group-specific fields are read. The write side keeps
            // the same order.
            base.createFromXml(groupXml, group);

            group.Ref = groupXml.GetString("Ref");
            // The flat Id and PartitionId values are combined into a new EntityKey, replacing any
            // key the group had. createXml splits it back into the same two names.
            group.Key = new EntityKey {
                Id = groupXml.GetLong("Id"),
                PartitionId = groupXml.GetLong("PartitionId"),
            };
            group.Label = groupXml.GetString("Label");
            group.Description = groupXml.GetString("Description");
            group.InheritedPartitionId = groupXml.GetLong("InheritedPartitionId");
            group.MemberPartitionId = groupXml.GetLong("MemberPartitionId");
            // These three flags pass an explicit false default, unlike MoveToDomainPartition and
            // ShouldOverride, which use the single-argument GetBool.
            group.IsApprovalRecipient = groupXml.GetBool("IsApprovalRecipient", false);
            group.IsCore = groupXml.GetBool("IsCore", false);
            group.IsEditable = groupXml.GetBool("IsEditable", false);
            group.InviteMessageSubjectKey = groupXml.GetString("InviteMessageSubjectKey");
            group.InviteMessageBodyKey = groupXml.GetString("InviteMessageBodyKey");
            group.PartitionPath = groupXml.GetString("PartitionPath");
            group.SourceAppName = groupXml.GetString("SourceAppName");
            group.MoveToDomainPartition = groupXml.GetBool("MoveToDomainPartition");
            group.ShouldOverride = groupXml.GetBool("ShouldOverride");
            group.AdminGroupName = groupXml.GetString("AdminGroupName");
            group.AdminGroupId = groupXml.GetLong("AdminGroupId");
            group.ExcludeFromMessageRecipients = groupXml.GetBool("ExcludeFromMessageRecipients", false);
            // Child lists are found by name with Element, so their order in the XML does not
            // matter, and only the first matching element is read.
            XElement adminMembersXml = groupXml.Element("AdminMembers");
            if(adminMembersXml != null)
            {
                group.AdminMembers = new GroupAdminMemberLoader().CreateListFromXml(adminMembersXml).ToList();
            }

            XElement appsXml = groupXml.Element("Apps");
            if(appsXml != null)
            {
                group.Apps = new GroupAppLoader().CreateListFromXml(appsXml).ToList();
            }

            XElement entityActionsXml = groupXml.Element("EntityActions");
            if(entityActionsXml != null)
            {
                group.EntityActions  = new EntityActionLoader().CreateListFromXml(entityActionsXml).ToList();
            }

            XElement entityActionListsXml = groupXml.Element("EntityActionLists");
            if(entityActionListsXml != null)
            {
                group.EntityActionLists  = new EntityActionListLoader().CreateListFromXml(entityActionListsXml).ToList();
            }

            XElement entityViewsXml = groupXml.Element("EntityViews");
            if (entityViewsXml != null) 
            {
                group.EntityViews = new EntityViewLoader().CreateListFromXml(entityViewsXml).ToList();
            }
        }

        protected override void createXml(Group group, XElement groupXml)
        {
            base.createXml(group, groupXml);
            
            groupXml.SetValue("Ref", group.Ref);
            // group.Key is dereferenced without a check, so the group needs a key before it is
            // written. A group filled by createFromXml always has one.
            groupXml.SetValue("Id", group.Key.Id, 0L);
            groupXml.SetValue("PartitionId", group.Key.PartitionId, 0L);
            groupXml.SetValue("Label", group.Label);
            groupXml.SetValue("Description", group.Description);
            groupXml.SetValue("InheritedPartitionId", group.InheritedPartitionId, 0L);
            groupXml.SetValue("MemberPartitionId", group.MemberPartitionId, 0L);
            groupXml.SetValue("IsApprovalRecipient", group.IsApprovalRecipient, false);
            groupXml.SetValue("IsCore", group.IsCore, false);
            groupXml.SetValue("IsEditable", group.IsEditable, false);
            groupXml.SetValue("InviteMessageSubjectKey", group.InviteMessageSubjectKey);
            groupXml.SetValue("InviteMessageBodyKey", group.InviteMessageBodyKey);
            groupXml.SetValue("PartitionPath", group.PartitionPath);
            groupXml.SetValue("SourceAppName", group.SourceAppName);
            groupXml.SetValue("MoveToDomainPartition", group.MoveToDomainPartition, false);
            groupXml.SetValue("ShouldOverride", group.ShouldOverride, false);
            groupXml.SetValue("AdminGroupId", group.AdminGroupId, 0L);
            groupXml.SetValue("AdminGroupName", group.AdminGroupName);
            groupXml.SetValue("ExcludeFromMessageRecipients", group.ExcludeFromMessageRecipients, false);
            // Apps are written before admin members, the reverse of the read order. This does not
            // matter because reading looks the elements up by name.
            if(group.Apps != null && group.Apps.Count > 0)
            {
                groupXml.Add(new GroupAppLoader().CreateListXml(group.Apps));
            }

            // The null-conditional makes a null list compare as false, so both a null and an empty
            // AdminMembers list add no element, matching the explicit check on Apps above.
            if(group.AdminMembers?.Count > 0)
            {
                groupXml.Add(new GroupAdminMemberLoader().CreateListXml(group.AdminMembers));
            }

            // The entity lists are added whenever they are non-null, so an empty list still
            // produces its container element.
            if(group.EntityActions != null)
            {
                groupXml.Add(new EntityActionLoader().CreateListXml(group.EntityActions));
            }

            if(group.EntityActionLists != null)
            {
                groupXml.Add(new EntityActionListLoader().CreateListXml(group.EntityActionLists));
            }

            if (group.EntityViews != null)
            {
                groupXml.Add(new EntityViewLoader().CreateListXml(group.EntityViews));
            }
        }
    }
}
