/*
 * Defines two property-backed types: a share item that has only its constructors, and the company
 * shares visual, whose own settings are the participant company entity ID and label. Both values
 * are read from and written to the base Properties collection under fixed key names. The ID is a
 * nullable long, so an unset value reads as null. The visual's Type name matches the name given by
 * its parameterless constructor.
 */
using System.Data;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.system
{
    using alnevan.galnelio.property;

    /// <summary>
    /// Share item built either empty under the name "Item" or around an existing property
    /// collection; it exposes no accessors beyond its constructors.
    /// </summary>
    public class system_CompanyShareItem : alnevan.galnelio.property.Propertied
    {
        public system_CompanyShareItem() : base(Names.Item) { }

        public system_CompanyShareItem(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Item = "Item";
            public const string Id = "Id";
            public const string AppName = "AppName";
            public const string AppLabel = "Label";
            public const string ListName = "ListName";
            public const string ListLabel = "ListLabel";
            public const string PermissionName = "Permission";
            public const string PermissionLabel = "PermissionLabel";
            public const string RoleName = "RoleName";
            public const string RoleLabel = "RoleLabel";
            public const string AllowCopy = "AllowCopy";
            public const string InvitationContactEntityId = "InvitationContactEntityId";
            public const string InvitationContactLabel = "InvitationContactLabel";
            public const string Status = "Status";
            public const string DateStarted = "DateStarted";
            public const string DateEnded = "DateEnded";

        }
    }

    /// <summary>
    /// items UI control for sharing out a company entity.
    /// </summary>
    public class system_CompanyShares : Visual<system_CompanyShares>
    {

        /// <summary>
        /// The participative company entity ID (external share).
        /// </summary>
        public long? ParticipantCompanyEntityId()
        {
            // Null is passed as the default, so a missing key yields null rather than 0.
            return Properties.LongOrDefault(Names.ParticipantCompanyEntityId, null);
        }

        public system_CompanyShares ParticipantCompanyEntityId(long? participantCompanyEntityId)
        {
            Properties.Long(Names.ParticipantCompanyEntityId, participantCompanyEntityId);
            return this;
        }

        /// <summary>
        /// The participative company label (external share).
        /// </summary>
        public string ParticipantCompanyLabel()
        {
            return Properties.String(Names.ParticipantCompanyLabel);
        }

        public system_CompanyShares ParticipantCompanyLabel(string participantCompanyLabel)
        {
            Properties.String(Names.ParticipantCompanyLabel, participantCompanyLabel);
            return this;
        }

        public override string Type
        {
            get { return Names.system_CompanyShares; }
        }

        /// <summary>
        /// Parameterless construction names the visual "system_CompanyShares", the same constant
        /// that Type returns, so the two stay in step.
        /// </summary>
        public system_CompanyShares() : base(Names.system_CompanyShares) { }

        public system_CompanyShares(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            // Only base handling runs on load; the participant values need no caching because
            // their getters read Properties directly.
            base.onPropertiesSet();
        }

        private static class Names
        {
            public const string system_CompanyShares = "system_CompanyShares";
            public const string Shares = "Shares";
            public const string ParticipantCompanyEntityId = "ParticipantCompanyEntityId";
            public const string ParticipantCompanyLabel = "ParticipantCompanyLabel";

        }
    }
}
