/*
 * Presents one invitation template as configured for a partition. The InvitationTemplate setter
 * keeps the source object in a field and stores the source's property bag under the
 * InvitationTemplate key. It also copies the source's fields into flat keys of its own, so the
 * flat getters answer without touching the source afterwards. ConfiguredPartitionId starts equal
 * to the source's PartitionId and can then be changed on its own. Instances sort by Name through
 * CompareTo.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.onboarding
{
    public class PartitionInvitationTemplate : Propertied, IComparable<PartitionInvitationTemplate>
    {
        // ------------------------------------------------------------------
        #region Property names
        // ------------------------------------------------------------------
        private static class Names
        {
            public const string PartitionInvitationTemplate = "PartitionInvitationTemplate";
            public const string ConfiguredPartitionId = "ConfiguredPartitionId";
            public const string InvitationTemplate = "InvitationTemplate";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string PartitionId = "PartitionId";
            public const string Name = "Name";
            public const string IsEnabled = "IsEnabled";
            public const string IsOverridden = "IsOverridden";
            public const string OverrideId = "OverrideId";
            public const string InvitationTemplateEntityId = "InvitationTemplateEntityId";
            public const string InvitationTemplateEntityData = "EntityData";
            public const string InvitationTemplateEntityDataPack = "EntityDataPack";
        }
        #endregion // Property names

        #region Members
        /// <summary>
        /// Only the InvitationTemplate setter sets this field. An instance built from a
        /// PropertyCollection starts with null here even if the collection holds an
        /// InvitationTemplate entry, because neither the constructor nor onPropertiesSet reads it
        /// back.
        /// </summary>
        private InvitationTemplate _invitationTemplate;
        
        #endregion // Members

        #region Properties
        public long ConfiguredPartitionId() => Properties.LongOrDefault(Names.ConfiguredPartitionId) ?? 0;
        public PartitionInvitationTemplate ConfiguredPartitionId(long partitionId) { Properties.Long(Names.ConfiguredPartitionId, partitionId); return this; }
        public long Id() => Properties.LongOrDefault(Names.Id) ?? 0;
        public PartitionInvitationTemplate Id(long id) { Properties.Long(Names.Id, id); return this; }
        public long DomainId() => Properties.LongOrDefault(Names.DomainId) ?? 0;
        public PartitionInvitationTemplate DomainId(long domainId) { Properties.Long(Names.DomainId, domainId); return this; }
        public long PartitionId() => Properties.LongOrDefault(Names.PartitionId) ?? 0;
        public PartitionInvitationTemplate PartitionId(long partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }

        public string Name() => Properties.String(Names.Name);
        public PartitionInvitationTemplate Name(string name) { Properties.String(Names.Name, name); return this; }
        public bool IsEnabled() => Properties.BoolOrDefault(Names.IsEnabled) ?? false;
        public PartitionInvitationTemplate IsEnabled(bool isEnabled) { Properties.Bool(Names.IsEnabled, isEnabled); return this; }
        public bool IsOverridden() => Properties.BoolOrDefault(Names.IsOverridden) ?? false;
        public PartitionInvitationTemplate IsOverridden(bool isOverridden) { Properties.Bool(Names.IsOverridden, isOverridden); return this; }
        public long OverrideId() => Properties.LongOrDefault(Names.OverrideId) ?? 0;
        public PartitionInvitationTemplate OverrideId(long overrideId) { Properties.Long(Names.OverrideId, overrideId); return this; }

        public InvitationTemplate InvitationTemplate() => _invitationTemplate;

        /// <summary>
        /// Writes every flat key on each call, even when the argument is null, so each call resets
        /// all flat fields. With null, numbers become 0, Name becomes the empty string,
        /// IsOverridden becomes false and IsEnabled becomes true, and the nested InvitationTemplate
        /// entry is not written. Example: a source with PartitionId 7 gives PartitionId() 7 and
        /// ConfiguredPartitionId() 7.
        /// </summary>
        public PartitionInvitationTemplate InvitationTemplate(InvitationTemplate invitationTemplate)
        {
            _invitationTemplate = invitationTemplate;
            if (invitationTemplate != null)
                Properties.Properties(Names.InvitationTemplate, invitationTemplate.Properties);
            Properties.Long(Names.Id, invitationTemplate?.Id() ?? 0);
            Properties.Long(Names.DomainId, invitationTemplate?.DomainId() ?? 0);
            Properties.Long(Names.PartitionId, invitationTemplate?.PartitionId() ?? 0);
            // ConfiguredPartitionId is seeded from the same source value as PartitionId; a later
            // ConfiguredPartitionId(long) call changes only this key.
            Properties.Long(Names.ConfiguredPartitionId, invitationTemplate?.PartitionId() ?? 0);
            Properties.String(Names.Name, invitationTemplate?.Name() ?? string.Empty);
            // A missing source counts as enabled here, unlike the IsEnabled getter, which reads
            // false when the key is absent.
            Properties.Bool(Names.IsEnabled, invitationTemplate?.IsEnabled() ?? true);
            Properties.Bool(Names.IsOverridden, invitationTemplate?.IsOverridden() ?? false);
            Properties.Long(Names.OverrideId, invitationTemplate?.OverrideId() ?? 0);
            // Only the entity id is copied, not the entity data itself, so
            // InvitationTemplateEntityData() still reads this object's own keys.
            Properties.Long(Names.InvitationTemplateEntityId, invitationTemplate?.InvitationTemplateEntityId() ?? 0);
            return this;
        }
        
        public long InvitationTemplateEntityId() => Properties.LongOrDefault(Names.InvitationTemplateEntityId) ?? 0;
        public PartitionInvitationTemplate InvitationTemplateEntityId(long invitationTemplateEntityId) { Properties.Long(Names.InvitationTemplateEntityId, invitationTemplateEntityId); return this; }
        /// <summary>
        /// Returns the first element of the stored entity data, or null when there is none.
        /// </summary>
        public EntityData InvitationTemplateEntityData() { var entityDatas = Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack); return entityDatas == null ? null : entityDatas.FirstOrDefault(); }
        public PartitionInvitationTemplate InvitationTemplateEntityData(EntityData invitationTemplateEntityData) { Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack, invitationTemplateEntityData); return this; }

        #endregion // Properties

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public PartitionInvitationTemplate() : base(Names.PartitionInvitationTemplate) { }
        public PartitionInvitationTemplate(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        public int CompareTo(PartitionInvitationTemplate partitionInvitationTemplate)
        {
            if (partitionInvitationTemplate == null)
                return 0;
            // Orders by Name with string.CompareTo, which compares culture-sensitively; for
            // example "Alpha" sorts before "beta".
            return Name().CompareTo(partitionInvitationTemplate.Name());
        }

        #endregion // Constructors
    }
}
