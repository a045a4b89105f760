/*
 * Converts Share objects to and from XML, and also builds a Share from a generic Entity record.
 * createFromXml reads each field by element name and hands nested keys, the participant, the menu
 * item and host filter conditions to their own loaders. createXml writes the same element names
 * and skips optional parts that are null. CreateFromEntity is a separate static path: it copies
 * only the attributes the entity has and fills the share's keys from the entity's own key. Nested
 * loaders are created per call, and the class holds no fields of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.entity;
using System.Xml.Linq;

namespace alnevan.galnelio.share.loader
{
    public class ShareLoader : LoaderBase<Share>
    {

        #region Constructor

        /// <summary>
        /// Chains with a null session. The nested loaders below are created without a session
        /// either way.
        /// </summary>
        public ShareLoader()
            : this(null)
        {
        }

        public ShareLoader(SessionInstance session)
            : base("Share", "Shares", session)
        {
        }

        #endregion

        #region createFromXml

        /// <summary>
        /// Children are looked up by name, so their order in the input does not matter. The enum
        /// reads hand GetEnum an explicit default value, either Default or Pending.
        /// </summary>
        protected override void createFromXml(XElement shareXml, Share share)
        {
            XElement keyElement = shareXml.Element("Key");
            // A share without a Key element still gets a non-null, empty EntityKey, whereas
            // createXml writes no key when Key is null.
            share.Key = keyElement != null ? new EntityKeyLoader().CreateFromXml(keyElement) : new EntityKey();

            XElement hostResourceElement = shareXml.Element("HostResource");
            // HostResource is a wrapper around a Key child, the layout of the one-item list that
            // createXml writes. With no wrapper, HostResourceKey is left untouched; a wrapper with
            // no Key child gives an empty EntityKey. HostShare below follows the same rule.
            if (hostResourceElement != null)
            {
                var keyElem = hostResourceElement.Element("Key");
                share.HostResourceKey = keyElem != null ? new EntityKeyLoader().CreateFromXml(keyElem) : new EntityKey();
            }

            XElement hostShareElement = shareXml.Element("HostShare");
            if (hostShareElement != null)
            {
                var keyElem = hostShareElement.Element("Key");
                share.HostShareKey = keyElem != null ? new EntityKeyLoader().CreateFromXml(keyElem) : new EntityKey();
            }

            share.HostInitiatorDomainUserId = shareXml.GetLong("HostInitiatorDomainUserId");

            share.HostDomainLabel = shareXml.GetString("HostDomainLabel");
            share.HostAppName = shareXml.GetString("HostAppName");
            share.HostAppVersion = shareXml.GetLong("HostAppVersion");
            share.HostAppLabel = shareXml.GetString("HostAppLabel");

            share.DomainShareId = shareXml.GetString("DomainShareId");

            share.Type = shareXml.GetEnum("Type", ShareType.Default);

            share.HostResourceType = shareXml.GetEnum("HostResourceType", ShareResourceType.Default);
            share.PermissionGroupId = shareXml.GetLong("PermissionGroupId");
            // ShareGroupId is assigned only when the element yields a value, so a missing element
            // keeps what the Share already holds instead of overwriting it.
            long? shareGroupId = shareXml.TryGetElementLong("ShareGroupId");
            if (shareGroupId.HasValue)
            {
                share.ShareGroupId = shareGroupId.Value;
            }

            share.ParticipantAppListLabel = shareXml.GetString("ParticipantAppListLabel");
            share.ParticipantCompanyLabel = shareXml.GetString("ParticipantCompanyLabel");
            share.ParticipantContactLabel = shareXml.GetString("ParticipantContactLabel");
            // createXml stores Status as the enum name text, and Pending is handed to GetEnum as
            // the default.
            share.Status = shareXml.GetEnum("Status", ShareStatus.Pending);

            XElement participantXml = shareXml.Element("Participant");
            // Participant is replaced only when the element exists. ShareParticipantLoader reads
            // its Type, DomainKey, Contact and CommunityContactId.
            if (participantXml != null)
            {
                share.Participant = new ShareParticipantLoader().CreateFromXml(participantXml);
            }
            XElement participantResourceXml = shareXml.Element("ParticipantResource");
            if (participantResourceXml != null)
            {
                var keyElem = participantResourceXml.Element("Key");
                share.ParticipantResourceKey = keyElem != null ? new EntityKeyLoader().CreateFromXml(keyElem) : new EntityKey();
            }
           
            XElement hostGroupsXml = shareXml.Element("GroupKeys");
            if (hostGroupsXml != null)
            {
                share.GroupKeys = new EntityKeyLoader().CreateListFromXml(hostGroupsXml).ToList();
            }

            XElement participantInboundShareKeyXml = shareXml.Element("ParticipantInboundShareKey");
            // Unlike HostResource, these three wrapped keys (inbound share, workflow, install
            // workflow) are not assigned when the wrapper lacks a Key child, so they keep their
            // prior value.
            if (participantInboundShareKeyXml != null)
            {
                XElement keyXml = participantInboundShareKeyXml.Element("Key");
                if (keyXml != null)
                {
                    share.ParticipantInboundShareKey = (new EntityKeyLoader()).CreateFromXml(keyXml);
                }
            }

            XElement workflowKeyXml = shareXml.Element("WorkflowKey");
            if (workflowKeyXml != null)
            {
                XElement keyXml = workflowKeyXml.Element("Key");
                if (keyXml != null)
                {
                    share.WorkflowKey = (new EntityKeyLoader()).CreateFromXml(keyXml);
                }
            }

            XElement installWorkflowKeyXml = shareXml.Element("InstallAppWorkflowKey");
            if (installWorkflowKeyXml != null)
            {
                XElement keyXml = installWorkflowKeyXml.Element("Key");
                if (keyXml != null)
                {
                    share.InstallAppWorkflowKey = (new EntityKeyLoader()).CreateFromXml(keyXml);
                }
            }

            XElement menuItemXml = shareXml.Element("MenuItem");
            if (menuItemXml != null)
            {
                share.MenuItem = (new MenuItemLoader()).CreateFromXml(menuItemXml);
            }

            share.HostFilterDataSourceName = shareXml.GetString("HostFilterDataSourceName");
            // Only the first HostFilter element is read, and createXml writes at most one.
            var conditionalsXml = shareXml.Elements("HostFilter").FirstOrDefault();
            if (conditionalsXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                share.HostFilter = conditionalLoader.CreateListFromXml(conditionalsXml, false);
            }

            share.CopyToExchangeOnClose = shareXml.GetBool("CopyToExchangeOnClose");
            share.InvitationMessage = shareXml.GetString("InvitationMessage");
            share.HostFilterName = shareXml.GetString("HostFilterName");
            share.IsIndividual = shareXml.GetBool("IsIndividual");

            share.ParticipantPartitionId = shareXml.GetLong("ParticipantPartitionId");
            share.HostAppListKey = shareXml.GetString("HostAppListKey");
        }

        #endregion

        #region createXml

        /// <summary>
        /// Writes optional parts only when set: a null key, participant, menu item or group list,
        /// or an empty HostFilter, produces no element. createFromXml then keeps the Share's own
        /// value for them, except Key, which comes back as an empty EntityKey.
        /// </summary>
        protected override void createXml(Share share, XElement shareElement)
        {
            if (share.Key != null)
            {
                shareElement.Add(new EntityKeyLoader().CreateXml(share.Key));
            }
            if (share.HostResourceKey != null)
            {
                // Wrapping the single key in a list lets CreateListXml take the wrapper name
                // HostResource and the item name Key, the names createFromXml looks for. HostShare
                // and ParticipantResource below do the same.
                List<EntityKey> hostResourceKeys = new List<EntityKey>();
                hostResourceKeys.Add(share.HostResourceKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(hostResourceKeys, "HostResource", "Key"));
            }

            if (share.HostShareKey != null)
            {
                List<EntityKey> hostShareKeys = new List<EntityKey>();
                hostShareKeys.Add(share.HostShareKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(hostShareKeys, "HostShare", "Key"));
            }

            shareElement.SetValue("HostAppName", share.HostAppName);
            shareElement.SetValue("HostAppVersion", share.HostAppVersion);
            shareElement.SetValue("HostAppLabel", share.HostAppLabel);
            shareElement.SetValue("HostInitiatorDomainUserId", share.HostInitiatorDomainUserId);
            shareElement.SetValue("HostDomainLabel", share.HostDomainLabel);
            shareElement.SetValue("DomainShareId", share.DomainShareId);

            shareElement.SetValue("Type", share.Type);
            shareElement.SetValue("HostResourceType", share.HostResourceType);
            shareElement.SetValue("PermissionGroupId", share.PermissionGroupId);
            // ShareGroupId is always written as its own element, so TryGetElementLong finds a
            // value when the share is read back.
            shareElement.Add(new XElement("ShareGroupId", share.ShareGroupId));
            shareElement.SetValue("ParticipantAppListLabel", share.ParticipantAppListLabel);
            shareElement.SetValue("ParticipantCompanyLabel", share.ParticipantCompanyLabel);
            shareElement.SetValue("ParticipantContactLabel", share.ParticipantContactLabel);
            shareElement.SetValue("Status", share.Status.ToString());

            if (share.GroupKeys != null)
            {
                shareElement.Add(new EntityKeyLoader().CreateListXml(share.GroupKeys, "GroupKeys", "Key"));
            }

            if (share.Participant != null)
            {
                shareElement.Add(new ShareParticipantLoader().CreateXml(share.Participant));
            }

            if (share.ParticipantResourceKey != null)
            {
                List<EntityKey> participantResourceKeys = new List<EntityKey>();
                participantResourceKeys.Add(share.ParticipantResourceKey);
                shareElement.Add(new EntityKeyLoader().CreateListXml(participantResourceKeys, "ParticipantResource", "Key"));
            }

            // These three keys get a hand-built wrapper element around the key XML. createFromXml
            // then looks for a Key child inside each wrapper.
            if (share.ParticipantInboundShareKey != null)
            {
                var participantInboundShareKey = new EntityKeyLoader().CreateXml(share.ParticipantInboundShareKey);
                var participantInboundShareKeyElement = new XElement("ParticipantInboundShareKey");
                participantInboundShareKeyElement.Add(participantInboundShareKey);
                shareElement.Add(participantInboundShareKeyElement);
            }

            if (share.WorkflowKey != null)
            {
                var workflowKeyElement= new XElement("WorkflowKey");
                workflowKeyElement.Add(new EntityKeyLoader().CreateXml(share.WorkflowKey));
                shareElement.Add(workflowKeyElement);
            }

            if (share.InstallAppWorkflowKey != null)
            {
                var installAppWorkflowElement = new XElement("InstallAppWorkflowKey");
                installAppWorkflowElement.Add(new EntityKeyLoader().CreateXml(share.InstallAppWorkflowKey));
                shareElement.Add(installAppWorkflowElement);
            }

            if (share.MenuItem != null)
            {
                shareElement.Add(new MenuItemLoader().CreateXml(share.MenuItem));
            }

            shareElement.SetValue("HostFilterDataSourceName", share.HostFilterDataSourceName);
            // An empty filter list writes nothing, and HostFilter is not assigned on read when the
            // element is absent, so an empty list does not come back as an empty list.
            if (share.HostFilter != null && share.HostFilter.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                shareElement.Add(conditionalLoader.CreateXmlFromList(share.HostFilter, "HostFilter"));
            }

            shareElement.SetValue("CopyToExchangeOnClose", share.CopyToExchangeOnClose);
            shareElement.SetValue("InvitationMessage", share.InvitationMessage);
            shareElement.SetValue("HostFilterName", share.HostFilterName);
            shareElement.SetValue("IsIndividual", share.IsIndividual);

            shareElement.SetValue("ParticipantPartitionId", share.ParticipantPartitionId);
            shareElement.SetValue("HostAppListKey", share.HostAppListKey);
        }
        #endregion

        #region static CreateFromEntity

        /// <summary>
        /// Builds a Share from an Entity's attributes. Each optional attribute is copied only when
        /// present, so a missing one leaves the Share's default, while HostResourceKey,
        /// HostShareKey and ParticipantResourceKey are always set.
        /// </summary>
        public static Share CreateFromEntity(Entity entity)
        {
            var share = new Share();

            EntityAttribute hostAppName = entity.GetAttribute("HostAppName");
            if (hostAppName != null)
            {
                share.HostAppName = hostAppName.Value as string;
            }

            var domainShareIdAttribute = entity.GetAttribute("DomainShareId");
            if (domainShareIdAttribute != null && domainShareIdAttribute.Value != null)
            {
                share.DomainShareId = domainShareIdAttribute.Value.ToString();
            }

            share.HostShareKey = new EntityKey();
            share.HostResourceKey = new EntityKey();
            share.ParticipantResourceKey = new EntityKey();
            // HostResourceKey starts with the entity's domain key and uses the entity's partition
            // id as its Id. A PartitionId attribute further down replaces that Id. Example: entity
            // key partition 7 and no PartitionId attribute gives Id 7, while a PartitionId
            // attribute of 9 gives 9.
            share.HostResourceKey.DomainKey = entity.Key.DomainKey;
            share.HostResourceKey.Id = entity.Key.PartitionId;
            // The entity's own key serves both as HostShareKey and, further below, as the share's
            // Key.
            share.HostShareKey = entity.Key;

            share.CopyToExchangeOnClose = entity.GetValueBoolean("CopyToExchangeOnClose", false);

            if (entity.HasAttribute("WorkflowKey"))
            {
                // The workflow key carries only an Id; its domain key and partition are not set.
                share.WorkflowKey = new EntityKey() { Id = entity.GetValueInteger("WorkflowKey") };
            }

            if (entity.HasAttribute("ParticipantContact"))
            {
                // Only the contact's key is kept; no other contact fields are copied onto the
                // participant.
                Entity contactEntity = entity.GetValueEntitySingle("ParticipantContact");
                share.Participant = new ShareParticipant();
                share.Participant.Contact = new alnevan.galnelio.contact.Contact();
                share.Participant.Contact.Key = contactEntity.Key;
            }

            share.Key = entity.Key;

            // ParticipantResourceKey is filled field by field from two attributes. It stays an
            // empty but non-null key when both are absent.
            var participantPartitionDomainKeyAttribute = entity.GetAttribute("ParticipantPartitionDomainKey");
            if (participantPartitionDomainKeyAttribute != null)
            {
                share.ParticipantResourceKey.DomainKey = participantPartitionDomainKeyAttribute.Value as string;
            }

            var participantPartitionIdAttribute = entity.GetAttribute("ParticipantPartitionId");
            if (participantPartitionIdAttribute != null)
            {
                // The (long) cast unboxes, so the attribute value must be a boxed long, or an
                // InvalidCastException is thrown. The same holds for HostDomainUserId,
                // PartitionId, PermissionGroupId and ShareGroupId below.
                share.ParticipantResourceKey.Id = (long)participantPartitionIdAttribute.Value;
            }

            share.ParticipantAppListLabel = entity.GetValueText("ParticipantAppListLabel");
            if (entity.HasAttribute("ParticipantInboundShareKey"))
            {
                // The inbound share key is stored as text and turned back into a key by the
                // EntityKey string constructor.
                EntityKey entityKey = new EntityKey(entity.GetValueText("ParticipantInboundShareKey"));
                share.ParticipantInboundShareKey = entityKey;
            }

            if (entity.HasAttribute("HostResourceType"))
            {
                // HostResourceType comes from the attribute's text and Status below from its
                // lookup value; both go through EnumHelper.Parse.
                share.HostResourceType = EnumHelper<ShareResourceType>.Parse(entity.GetValueText("HostResourceType"));
            }

            var hostDomainUserIdAttribute = entity.GetAttribute("HostDomainUserId");
            if (hostDomainUserIdAttribute != null)
            {
                share.HostDomainUserId = (long)hostDomainUserIdAttribute.Value;
            }

            if (entity.HasAttribute("Status"))
            {
                share.Status = EnumHelper<ShareStatus>.Parse(entity.GetValueLookup("Status"));
            }

            share.HostAppLabel = entity.GetValueText("HostAppLabel");
            share.HostDomainLabel = entity.GetValueText("HostDomainLabel");

            var partitionIdAttribute = entity.GetAttribute("PartitionId");
            if (partitionIdAttribute != null)
            {
                share.HostResourceKey.Id = (long)partitionIdAttribute.Value;
            }

            var permissionGroupIdAttribute = entity.GetAttribute("PermissionGroupId");
            if (permissionGroupIdAttribute != null)
            {
                share.PermissionGroupId = (long)permissionGroupIdAttribute.Value;
                // The permission group also becomes the only group key, placed in the entity's
                // domain and partition. Example: PermissionGroupId 42 on an entity keyed in
                // partition 7 gives GroupKeys one key with Id 42, PartitionId 7 and the entity's
                // DomainKey.
                share.GroupKeys = new List<EntityKey>() { new EntityKey() { Id = share.PermissionGroupId, DomainKey = entity.Key.DomainKey, PartitionId = entity.Key.PartitionId } };
            }

            var shareGroupIdAttribute = entity.GetAttribute("ShareGroupId");
            if (shareGroupIdAttribute != null)
            {
                share.ShareGroupId = (long)shareGroupIdAttribute.Value;
            }

            if (entity.HasAttribute("HostFilterDataSourceName"))
            {
                share.HostFilterDataSourceName = entity.GetValueText("HostFilterDataSourceName");
            }

            if (entity.HasAttribute("HostFilter"))
            {
                // The filter is stored on the entity as XML and parsed with the same
                // ConditionalLoader call that the XML path uses.
                XElement hostFilterXml = entity.GetValueXml("HostFilter");
                if (hostFilterXml != null)
                {
                    var conditionalLoader = new ConditionalLoader();
                    share.HostFilter = conditionalLoader.CreateListFromXml(hostFilterXml, false);
                }
            }

            if (entity.HasAttribute("HostFilterName"))
            {
                share.HostFilterName = entity.GetValueText("HostFilterName");
            }

            return share;
        }

        #endregion
    }
}
