using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual.system
{
    /// <summary>
    /// The User Recertification Approval confirmation dialog.
    /// </summary>
    public class system_RecertificationUserApprove : Field<system_RecertificationUserApprove>
    {
        public override string Type
        {
            get { return Names.system_RecertificationUserApprove; }
        }

        public system_RecertificationUserApprove() : base(Names.system_RecertificationUserApprove) { }

        public system_RecertificationUserApprove(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// The recertification invite due date.
        /// </summary>
        /// <returns></returns>
        public string DueDate()
        {
            return Properties.String("DueDate");
        }

        public system_RecertificationUserApprove DueDate(string dueDate)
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

        public system_RecertificationUserApprove AccountRemovalDate(string accountRemovalDate)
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

        public system_RecertificationUserApprove ContactName(string contactName)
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

        public system_RecertificationUserApprove CompanyName(string companyName)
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

        public system_RecertificationUserApprove EmailAddress(string emailAddress)
        {
            Properties.String("EmailAddress", emailAddress);
            return this;
        }

        /// <summary>
        /// Gets the additional acknowledgement enabled.
        /// </summary>
        /// <returns></returns>
        public bool? AdditionalAcknowledgementEnabled()
        {
            // Null when not set, which is kept separate from an explicit false.
            return Properties.BoolOrDefault("AdditionalAcknowledgementEnabled", null);
        }

        public system_RecertificationUserApprove AdditionalAcknowledgementEnabled(bool? additionalAcknowledgementEnabled)
        {
            Properties.Bool("AdditionalAcknowledgementEnabled", additionalAcknowledgementEnabled);
            return this;
        }

        /// <summary>
        /// Gets the additional acknowledgement text.
        /// </summary>
        /// <returns></returns>
        public string AdditionalAcknowledgementText()
        {
            // Read independently of AdditionalAcknowledgementEnabled. Nothing here links the two.
            return Properties.String("AdditionalAcknowledgementText");
        }

        public system_RecertificationUserApprove AdditionalAcknowledgementText(string additionalAcknowledgementText)
        {
            Properties.String("AdditionalAcknowledgementText", additionalAcknowledgementText);
            return this;
        }

        private static class Names
        {
            public const string system_RecertificationUserApprove = "system_RecertificationUserApprove";

        }
    }
}
