/*
 * Defines a license status field that carries a license status string and a nullable contact
 * entity ID, both read and written directly in the base Properties collection under the keys in
 * Names.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.system
{
    public class system_LicenseStatus : Field<system_LicenseStatus>
    {
        public override string Type
        {
            get { return Names.system_LicenseStatus; }
        }

        public string LicenseStatus()
        {
            return Properties.String(Names.LicenseStatus);
        }

        public system_LicenseStatus LicenseStatus(string licenseStatus)
        {
            Properties.String(Names.LicenseStatus, licenseStatus);
            return this;
        }

        public long? ContactEntityId()
        {
            // Null is the default passed, so an unset contact ID reads as null rather than 0.
            return Properties.LongOrDefault(Names.ContactEntityId, null);
        }

        public system_LicenseStatus ContactEntityId(long? contactEntityId)
        {
            Properties.Long(Names.ContactEntityId, contactEntityId);
            return this;
        }

        /// <summary>
        /// The name given here is the same constant that Type returns.
        /// </summary>
        public system_LicenseStatus() : base(Names.system_LicenseStatus) { }

        public system_LicenseStatus(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string system_LicenseStatus = "system_LicenseStatus";
            public const string LicenseStatus = "LicenseStatus";
            public const string ContactEntityId = "ContactEntityId";
        }
    }
}
