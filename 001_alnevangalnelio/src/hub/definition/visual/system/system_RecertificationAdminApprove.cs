using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual.system
{
    /// <summary>
    /// The Admin Recertification Approval confirmation dialog.
    /// </summary>
    public class system_RecertificationAdminApprove : Field<system_RecertificationAdminApprove>
    {
        public override string Type
        {
            get { return Names.system_RecertificationAdminApprove; }
        }

        public system_RecertificationAdminApprove() : base(Names.system_RecertificationAdminApprove) { }

        public system_RecertificationAdminApprove(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// The recertification invite due date.
        /// </summary>
        /// <returns></returns>
        public string DueDate()
        {
            // Stored as text, so no date format or range is enforced here.
            return Properties.String("DueDate");
        }

        public system_RecertificationAdminApprove DueDate(string dueDate)
        {
            Properties.String("DueDate", dueDate);
            return this;
        }

        /// <summary>
        /// The Account Removal Date for part of the confirmation (e.g., Inactive Account Removed On Future Date).
        /// </summary>
        /// <returns></returns>
        public string AccountRemovalDate()
        {
            return Properties.String("AccountRemovalDate");
        }

        public system_RecertificationAdminApprove AccountRemovalDate(string accountRemovalDate)
        {
            Properties.String("AccountRemovalDate", accountRemovalDate);
            return this;
        }

        /// <summary>
        /// The Contact Name receiving the invitation.
        /// </summary>
        /// <returns></returns>
        public string ContactName()
        {
            return Properties.String("ContactName");
        }

        public system_RecertificationAdminApprove ContactName(string contactName)
        {
            Properties.String("ContactName", contactName);
            return this;
        }

        /// <summary>
        /// The Company Name of the Contact.
        /// </summary>
        /// <returns></returns>
        public string CompanyName()
        {
            return Properties.String("CompanyName");
        }

        public system_RecertificationAdminApprove CompanyName(string companyName)
        {
            Properties.String("CompanyName", companyName);
            return this;
        }

        /// <summary>
        /// The Email Address of the Contact.
        /// </summary>
        /// <returns></returns>
        public string EmailAddress()
        {
            return Properties.String("EmailAddress");
        }

        public system_RecertificationAdminApprove EmailAddress(string emailAddress)
        {
            Properties.String("EmailAddress", emailAddress);
            return this;
        }

        private static class Names
        {
            public const string system_RecertificationAdminApprove = "system_RecertificationAdminApprove";

        }
    }

}
