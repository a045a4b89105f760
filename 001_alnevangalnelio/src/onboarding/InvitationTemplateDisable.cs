/*
 * Holds the flags for disabling one invitation template as a property bag. Values live in the
 * inherited Properties collection under the keys in Names. Each field has a getter overload plus a
 * setter overload that returns the instance for chaining. InvitationTemplateId names the affected
 * template, alongside the record's own Id, DomainId and PartitionId.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.onboarding
{
    public class InvitationTemplateDisable : Propertied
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
            public const string InvitationTemplateDisable = "InvitationTemplateDisable";
            public const string Id = "Id";
            public const string DomainId = "DomainId";
            public const string PartitionId = "PartitionId";
            public const string InvitationTemplateId = "InvitationTemplateId";
            public const string IsDisabled = "IsDisabled";
            public const string IsEnabled = "IsEnabled";
        }
        #endregion // Property names

        #region Properties
        public long Id() => Properties.LongOrDefault(Names.Id) ?? 0;
        public InvitationTemplateDisable Id(long id) { Properties.Long(Names.Id, id); return this; }
        public long DomainId() => Properties.LongOrDefault(Names.DomainId) ?? 0;
        public InvitationTemplateDisable DomainId(long domainId) { Properties.Long(Names.DomainId, domainId); return this; }
        public long PartitionId() => Properties.LongOrDefault(Names.PartitionId) ?? 0;
        public InvitationTemplateDisable PartitionId(long partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }
        public long InvitationTemplateId() => Properties.LongOrDefault(Names.InvitationTemplateId) ?? 0;
        public InvitationTemplateDisable InvitationTemplateId(long invitationTemplateId) { Properties.Long(Names.InvitationTemplateId, invitationTemplateId); return this; }
        /// <summary>
        /// IsDisabled and IsEnabled are stored under separate keys, and nothing here keeps them
        /// opposite. Both read false when unset, so a fresh instance is neither disabled nor
        /// enabled.
        /// </summary>
        public bool IsDisabled() => Properties.BoolOrDefault(Names.IsDisabled) ?? false;
        public InvitationTemplateDisable IsDisabled(bool isDisabled) { Properties.Bool(Names.IsDisabled, isDisabled); return this; }
        public bool IsEnabled() => Properties.BoolOrDefault(Names.IsEnabled) ?? false;
        public InvitationTemplateDisable IsEnabled(bool isEnabled) { Properties.Bool(Names.IsEnabled, isEnabled); return this; }

        #endregion // Properties

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public InvitationTemplateDisable() : base(Names.InvitationTemplateDisable) { }
        /// <summary>
        /// Wraps an existing property collection instead of starting a new one named
        /// InvitationTemplateDisable.
        /// </summary>
        public InvitationTemplateDisable(PropertyCollection properties) : base(properties) { }

        #endregion // Constructors
    }
}
