/*
 * Holds one invitation template as a named property bag. Every value lives in the inherited
 * Properties collection under a key from Names. Each field has a getter overload and a chaining
 * setter overload, which writes the key and returns the same instance. Numeric getters read a
 * missing entry as 0 and flag getters as false, so an unset field looks the same as one stored as
 * 0 or false. The controller sends and receives these objects, and PartitionInvitationTemplate
 * copies their fields into its own bag.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.onboarding
{
    public class InvitationTemplate : Propertied
    {
        // ------------------------------------------------------------------
        #region Property names
        // ------------------------------------------------------------------
        private static class Names
        {
            /// <summary>
            /// The parameterless constructor hands this name to the Propertied base; the other
            /// constants are property keys.
            /// </summary>
            public const string InvitationTemplate = "InvitationTemplate";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string PartitionId = "PartitionId";
            public const string Name = "Name";
            public const string IsActive = "IsActive";
            public const string IsEnabled = "IsEnabled";
            public const string IsNew = "IsNew";
            public const string IsOverridden = "IsOverridden";
            public const string OverrideId = "OverrideId";
            
            public const string InvitationTemplateEntityId = "InvitationTemplateEntityId";
            /// <summary>
            /// Entity data is kept under two keys, one for the data and one for its pack. The
            /// getter and the setter both pass this same pair to EntityDatas, so the two constants
            /// must stay matched.
            /// </summary>
            public const string InvitationTemplateEntityData = "EntityData";
            public const string InvitationTemplateEntityDataPack = "EntityDataPack";
        }
        #endregion // Property names

        #region Properties
        /// <summary>
        /// Returns 0 both when Id was never set and when it was set to 0, so this getter cannot
        /// tell the two apart.
        /// </summary>
        public long Id() => Properties.LongOrDefault(Names.Id) ?? 0;
        public InvitationTemplate Id(long id) { Properties.Long(Names.Id, id); return this; }
        public long DomainId() => Properties.LongOrDefault(Names.DomainId) ?? 0;
        public InvitationTemplate DomainId(long domainId) { Properties.Long(Names.DomainId, domainId); return this; }
        public long PartitionId() => Properties.LongOrDefault(Names.PartitionId) ?? 0;
        public InvitationTemplate PartitionId(long partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }

        public string Name() => Properties.String(Names.Name);
        public InvitationTemplate Name(string name) { Properties.String(Names.Name, name); return this; }
        public bool IsActive() => Properties.BoolOrDefault(Names.IsActive) ?? false;
        public InvitationTemplate IsActive(bool isActive) { Properties.Bool(Names.IsActive, isActive); return this; }
        public bool IsEnabled() => Properties.BoolOrDefault(Names.IsEnabled) ?? false;
        public InvitationTemplate IsEnabled(bool isEnabled) { Properties.Bool(Names.IsEnabled, isEnabled); return this; }
        public bool IsNew() => Properties.BoolOrDefault(Names.IsNew) ?? false;
        public InvitationTemplate IsNew(bool isNew) { Properties.Bool(Names.IsNew, isNew); return this; }
        public bool IsOverridden() => Properties.BoolOrDefault(Names.IsOverridden) ?? false;
        public InvitationTemplate IsOverridden(bool isOverridden) { Properties.Bool(Names.IsOverridden, isOverridden); return this; }
        public long OverrideId() => Properties.LongOrDefault(Names.OverrideId) ?? 0;
        public InvitationTemplate OverrideId(long overrideId) { Properties.Long(Names.OverrideId, overrideId); return this; }
        
        public long InvitationTemplateEntityId() => Properties.LongOrDefault(Names.InvitationTemplateEntityId) ?? 0;
        public InvitationTemplate InvitationTemplateEntityId(long invitationTemplateEntityId) { Properties.Long(Names.InvitationTemplateEntityId, invitationTemplateEntityId); return this; }
        /// <summary>
        /// EntityDatas yields a sequence, and only its first element is returned. The result is
        /// null when the sequence is null or empty.
        /// </summary>
        public EntityData InvitationTemplateEntityData() { var entityDatas = Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack); return entityDatas == null ? null : entityDatas.FirstOrDefault(); }
        public InvitationTemplate InvitationTemplateEntityData(EntityData invitationTemplateEntityData) { Properties.EntityDatas(Names.InvitationTemplateEntityData, Names.InvitationTemplateEntityDataPack, invitationTemplateEntityData); return this; }

        #endregion // Properties

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public InvitationTemplate() : base(Names.InvitationTemplate) { }
        /// <summary>
        /// Wraps an existing property collection, as InvitationTemplateCollection does for each
        /// element it builds.
        /// </summary>
        public InvitationTemplate(PropertyCollection properties) : base(properties) { }

        #endregion // Constructors
    }
}
