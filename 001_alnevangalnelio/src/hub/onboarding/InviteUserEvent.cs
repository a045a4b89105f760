/*
 * Hub event that asks for a user to be invited. It names the contact by key, the profile's
 * domain-user contact id and an invitation template by id and entity id. It also holds two
 * independent license choices, each a flag with its own batch id. Every value lives in the event's
 * property collection; getters read it back with a 0 or false fallback, and setters return the
 * event for chaining.
 */
using System;
using alnevan.galnelio.onboarding;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
    public class InviteUserEvent : HubEvent<InviteUserEvent>
    {
        private static class Names
        {
            public const string InviteUserEvent = "InviteUserEvent";

            public const string ContactKey = "ContactKey";
            public const string ProfileDomainUserContactId = "ProfileDomainUserContactId";


            public const string AssignLicense = "AssignLicense";
            public const string AssignCostLicense = "AssignCostLicense";
            public const string LicenseBatchId = "LicenseBatchId";
            public const string CostLicenseBatchId = "CostLicenseBatchId";
            public const string InvitationTemplateId = "InvitationTemplateId";
            public const string InvitationTemplateEntityId = "InvitationTemplateEntityId";

            public const string PartitionInvitationTemplate = "PartitionInvitationTemplate";

        }

        protected PartitionInvitationTemplate _partitionInvitationTemplate;

        public InviteUserEvent() : base(Names.InviteUserEvent) { }
        public InviteUserEvent(HubPath hubPath) : base(Names.InviteUserEvent, hubPath) { }
        public InviteUserEvent(PropertyCollection properties) : base(properties){}
        /// <summary>
        /// Replace drops "Event" from the stored name, so the name reported is "InviteUser".
        /// </summary>
        public override string EventName => Names.InviteUserEvent.Replace("Event", String.Empty);
        public override string GetEventLabel()
        {
            return String.Empty;
        }

        /// <summary>
        /// Read without a fallback, unlike the numeric and flag values.
        /// </summary>
        public string ContactKey() => Properties.String(Names.ContactKey);
        public InviteUserEvent ContactKey(string contactKey)
        {
            Properties.String(Names.ContactKey, contactKey);
            return this;
        }

        public long ProfileDomainUserContactId() => Properties.LongOrDefault(Names.ProfileDomainUserContactId, 0).GetValueOrDefault();
        public InviteUserEvent ProfileDomainUserContactId(long profileDomainUserContactId)
        {
            Properties.Long(Names.ProfileDomainUserContactId, profileDomainUserContactId);
            return this;
        }

        /// <summary>
        /// AssignLicense and LicenseBatchId form one pair, and AssignCostLicense and
        /// CostLicenseBatchId another. Each pair uses its own keys, so setting one flag or batch id
        /// leaves the other pair unchanged.
        /// </summary>
        public bool AssignLicense() => Properties.BoolOrDefault(Names.AssignLicense, false).Value;
        public InviteUserEvent AssignLicense(bool assignLicense)
        {
            Properties.Bool(Names.AssignLicense, assignLicense);
            return this;
        }

        /// <summary>
        /// Reads false when this key was never written, whatever AssignLicense holds.
        /// </summary>
        public bool AssignCostLicense() => Properties.BoolOrDefault(Names.AssignCostLicense, false).Value;
        public InviteUserEvent AssignCostLicense(bool assignLicense)
        {
            Properties.Bool(Names.AssignCostLicense, assignLicense);
            return this;
        }

        /// <summary>
        /// Passes 0 as the fallback, so a missing batch id reads as 0; the same holds for the cost
        /// batch id below.
        /// </summary>
        public long LicenseBatchId() => Properties.LongOrDefault(Names.LicenseBatchId, 0).GetValueOrDefault();
        public InviteUserEvent LicenseBatchId(long licenseBatchId)
        {
            Properties.Long(Names.LicenseBatchId, licenseBatchId);
            return this;
        }

        public long CostLicenseBatchId() => Properties.LongOrDefault(Names.CostLicenseBatchId, 0).GetValueOrDefault();
        public InviteUserEvent CostLicenseBatchId(long licenseBatchId)
        {
            Properties.Long(Names.CostLicenseBatchId, licenseBatchId);
            return this;
        }

        /// <summary>
        /// The template id and the template entity id are stored under separate keys and read
        /// independently; both read 0 when absent.
        /// </summary>
        public long InvitationTemplateId() => Properties.LongOrDefault(Names.InvitationTemplateId, 0).GetValueOrDefault();
        public InviteUserEvent InvitationTemplateId(long invitationTemplateId)
        {
            Properties.Long(Names.InvitationTemplateId, invitationTemplateId);
            return this;
        }

        public long InvitationTemplateEntityId() => Properties.LongOrDefault(Names.InvitationTemplateEntityId, 0).GetValueOrDefault();
        public InviteUserEvent InvitationTemplateEntityId(long invitationTemplateEntityId)
        {
            Properties.Long(Names.InvitationTemplateEntityId, invitationTemplateEntityId);
            return this;
        }
    }
}
