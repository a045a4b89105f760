/*
 * Converts NewDomainUser objects to XML and back by overriding the two LoaderBase hooks, createXml
 * and createFromXml. Plain scalar fields become direct child elements. Each entity key is wrapped
 * as Role/Key, with EntityKeyLoader handling the inner element. Registration fields are grouped
 * under a RegistrationInfo child, which CreateRegistrationXml builds and
 * HydrateRegistrationFromXml reads; the nested company and its primary address follow the same
 * pattern, with AddressLoader handling the address. On reading, a missing optional element leaves
 * its target property untouched.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
    public class NewDomainUserLoader : alnevan.galnelio.loader.LoaderBase<NewDomainUser>
    {
        public NewDomainUserLoader() : base("NewDomainUser", "NewDomainUsers") { }
        /// <summary>
        /// Builds a standalone RegistrationInfo element with the Registered* fields, DomainKey,
        /// RegistrationType and OriginatingCompanyName. It adds a RegisteredCompany child when a
        /// company object exists. createXml appends the result, and HydrateRegistrationFromXml
        /// reads the same element names back.
        /// </summary>
        public System.Xml.Linq.XElement CreateRegistrationXml(NewDomainUser newDomainUser)
        {
            System.Xml.Linq.XElement registrationInfoXml = new System.Xml.Linq.XElement("RegistrationInfo");

            // Each third argument is the default passed to SetValue alongside the value. It
            // matches what a fresh object holds: false, null, 0 or Guid.Empty.
            registrationInfoXml.SetValue("RegistrationIsNew", newDomainUser.RegistrationIsNew, false);
            registrationInfoXml.SetValue("RegisteredFirstName", newDomainUser.RegisteredFirstName, null);
            registrationInfoXml.SetValue("RegisteredLastName", newDomainUser.RegisteredLastName, null);
            registrationInfoXml.SetValue("RegisteredEmailAddress", newDomainUser.RegisteredEmailAddress, null);
            registrationInfoXml.SetValue("RegisteredAccountId", newDomainUser.RegisteredAccountId, 0);
            registrationInfoXml.SetValue("RegisteredPersonId", newDomainUser.RegisteredPersonId, System.Guid.Empty);
            registrationInfoXml.SetValue("RegisteredDomainId", newDomainUser.RegisteredDomainId, 0);
            registrationInfoXml.SetValue("DomainKey", newDomainUser.DomainKey, null);
            // The cast to object selects the two-argument SetValue overload, so no default is
            // supplied for the enum value.
            registrationInfoXml.SetValue("RegistrationType", (object)newDomainUser.RegistrationType);
            registrationInfoXml.SetValue("OriginatingCompanyName", newDomainUser.OriginatingCompanyName, null);

            // A new NewDomainUser gets a company object from its constructor. This block is
            // therefore skipped only when RegisteredCompany was later set to null.
            if (newDomainUser.RegisteredCompany != null)
            {
                System.Xml.Linq.XElement registeredCompanyXml = new System.Xml.Linq.XElement("RegisteredCompany");
                registeredCompanyXml.SetValue("Id", newDomainUser.RegisteredCompany.Id, 0);
                registeredCompanyXml.SetValue("DomainKey", newDomainUser.RegisteredCompany.DomainKey, null);
                registeredCompanyXml.SetValue("CommunityKey", newDomainUser.RegisteredCompany.CommunityKey, null);
                registeredCompanyXml.SetValue("Name", newDomainUser.RegisteredCompany.Name, null);
                registeredCompanyXml.SetValue("CurrencyCode", newDomainUser.RegisteredCompany.CurrencyCode, null);

                // The address is written as a child named PrimaryAddress, the same name
                // HydrateRegistrationFromXml looks up when reading.
                address.loader.AddressLoader addressLoader = new address.loader.AddressLoader();
                registeredCompanyXml.Add(addressLoader.CreateXml(newDomainUser.RegisteredCompany.PrimaryAddress, "PrimaryAddress"));

                registrationInfoXml.Add(registeredCompanyXml);
            }

            return registrationInfoXml;
        }
        /// <summary>
        /// Copies registration fields from a RegistrationInfo element onto an existing object.
        /// Every scalar field is assigned from the Get helpers. RegisteredCompany is replaced only
        /// when a RegisteredCompany child exists; otherwise the object keeps its current company.
        /// </summary>
        public void HydrateRegistrationFromXml(NewDomainUser newDomainUser, XElement registrationXml)
        {
            newDomainUser.RegistrationIsNew = registrationXml.GetBool("RegistrationIsNew");
            newDomainUser.RegisteredFirstName = registrationXml.GetString("RegisteredFirstName");
            newDomainUser.RegisteredLastName = registrationXml.GetString("RegisteredLastName");
            newDomainUser.RegisteredEmailAddress = registrationXml.GetString("RegisteredEmailAddress");
            newDomainUser.RegisteredAccountId = registrationXml.GetLong("RegisteredAccountId");
            newDomainUser.RegisteredPersonId = registrationXml.GetGuid("RegisteredPersonId");
            newDomainUser.RegisteredDomainId = registrationXml.GetLong("RegisteredDomainId");
            newDomainUser.DomainKey = registrationXml.GetString("DomainKey");
            // DomainRegistrationType.New is the fallback value handed to GetEnum for this element.
            newDomainUser.RegistrationType = registrationXml.GetEnum<DomainRegistrationType>("RegistrationType", DomainRegistrationType.New);
            // This reassigns the top-level OriginatingCompanyName that createFromXml read earlier,
            // so the RegistrationInfo value wins whenever that block is present.
            newDomainUser.OriginatingCompanyName = registrationXml.GetString("OriginatingCompanyName");

            System.Xml.Linq.XElement registeredCompanyXml = registrationXml.Element("RegisteredCompany");
            if (registeredCompanyXml != null)
            {
                // A new company object replaces the old one entirely. If PrimaryAddress is missing
                // from the XML, the address stays as the CompanyRegistration constructor left it;
                // the previous address is not kept.
                CompanyRegistration registeredCompany = new CompanyRegistration
                {
                    Id = registeredCompanyXml.GetLong("Id"),
                    DomainKey = registeredCompanyXml.GetString("DomainKey"),
                    CommunityKey = registeredCompanyXml.GetString("CommunityKey"),
                    Name = registeredCompanyXml.GetString("Name"),
                    CurrencyCode = registeredCompanyXml.GetString("CurrencyCode")
                };

                System.Xml.Linq.XElement primaryAddressXml = registeredCompanyXml.Element("PrimaryAddress");
                if (primaryAddressXml != null)
                {
                    address.loader.AddressLoader addressLoader = new address.loader.AddressLoader();
                    registeredCompany.PrimaryAddress = addressLoader.CreateFromXml(primaryAddressXml);
                }

                newDomainUser.RegisteredCompany = registeredCompany;
            }
        }
        /// <summary>
        /// Reads the top-level scalar fields first, then the three key wrappers, and the
        /// RegistrationInfo block last. The order matters because HydrateRegistrationFromXml
        /// reassigns OriginatingCompanyName.
        /// </summary>
        protected override void createFromXml(XElement newdomainUserXml, NewDomainUser newDomainUser)
        {
            newDomainUser.PersonId = newdomainUserXml.GetGuid("PersonId");
            newDomainUser.CompanyName = newdomainUserXml.GetString("CompanyName");
            newDomainUser.CultureCode = newdomainUserXml.GetString("CultureCode");
            newDomainUser.DomainId = newdomainUserXml.GetLong("DomainId");
            newDomainUser.DomainContactId = newdomainUserXml.GetLong("DomainContactId");
            newDomainUser.InviteDomainContactId = newdomainUserXml.GetLong("InviteDomainContactId");
            newDomainUser.DomainContactDomainId = newdomainUserXml.GetLong("DomainContactDomainId");
            newDomainUser.DomainUserId = newdomainUserXml.GetLong("DomainUserId");
            newDomainUser.EmailAddress = newdomainUserXml.GetString("EmailAddress");
            newDomainUser.ErrorContent = newdomainUserXml.GetString("ErrorContent");
            newDomainUser.FirstName = newdomainUserXml.GetString("FirstName");
            newDomainUser.FooterContent = newdomainUserXml.GetString("FooterContent");
            newDomainUser.HeaderContent = newdomainUserXml.GetString("HeaderContent");
            newDomainUser.InDomainCompany = newdomainUserXml.GetBool("InDomainCompany");
            newDomainUser.InitiatorContactName = newdomainUserXml.GetString("InitiatorContactName");
            newDomainUser.InitiatorDomainUserId = newdomainUserXml.GetLong("InitiatorDomainUserId");
            newDomainUser.InitiatorEmailAddress = newdomainUserXml.GetString("InitiatorEmailAddress");
            newDomainUser.LastName = newdomainUserXml.GetString("LastName");
            newDomainUser.OriginatingCompanyName = newdomainUserXml.GetString("OriginatingCompanyName");
            newDomainUser.PendingDomainUserId = newdomainUserXml.GetLong("PendingDomainUserId");
            newDomainUser.AssignmentToken = newdomainUserXml.GetString("AssignmentToken");

            // Keys sit one level down: the wrapper element names the role, and its Key child holds
            // what EntityKeyLoader wrote. If either level is missing, the property is not assigned
            // and keeps its prior value, which is null on a new object.
            System.Xml.Linq.XElement communityContactKeyXml = newdomainUserXml.Element("CommunityContactKey");
            if (communityContactKeyXml != null)
            {
                System.Xml.Linq.XElement keyXml = communityContactKeyXml.Element("Key");
                if (keyXml != null)
                {
                    newDomainUser.CommunityContactKey = new entity.loader.EntityKeyLoader().CreateFromXml(keyXml);
                }
            }

            System.Xml.Linq.XElement communityCompanyKeyXml = newdomainUserXml.Element("CommunityCompanyKey");
            if (communityCompanyKeyXml != null)
            {
                System.Xml.Linq.XElement keyXml = communityCompanyKeyXml.Element("Key");
                if (keyXml != null)
                {
                    newDomainUser.CommunityCompanyKey = new entity.loader.EntityKeyLoader().CreateFromXml(keyXml);
                }
            }

            System.Xml.Linq.XElement workflowKeyXml = newdomainUserXml.Element("WorkflowKey");
            if (workflowKeyXml != null)
            {
                System.Xml.Linq.XElement keyXml = workflowKeyXml.Element("Key");
                if (keyXml != null)
                {
                    newDomainUser.WorkflowKey = new entity.loader.EntityKeyLoader().CreateFromXml(keyXml);
                }
            }

            // Without a RegistrationInfo element, the registration fields keep their prior values.
            // This includes DomainKey, which is read nowhere else.
            System.Xml.Linq.XElement registrationInfoXml = newdomainUserXml.Element("RegistrationInfo");
            if (registrationInfoXml != null)
            {
                HydrateRegistrationFromXml(newDomainUser, registrationInfoXml);
            }
        }
        /// <summary>
        /// Writes the scalar fields, then one wrapper per non-null entity key, and always appends
        /// the RegistrationInfo block last. The element names mirror those createFromXml reads.
        /// </summary>
        protected override void createXml(NewDomainUser newDomainUser, System.Xml.Linq.XElement newDomainUserXml)
        {
            newDomainUserXml.SetValue("PersonId", newDomainUser.PersonId, System.Guid.Empty);
            newDomainUserXml.SetValue("CompanyName", newDomainUser.CompanyName, null);
            newDomainUserXml.SetValue("CultureCode", newDomainUser.CultureCode, null);
            newDomainUserXml.SetValue("DomainContactId", newDomainUser.DomainContactId, 0);
            newDomainUserXml.SetValue("InviteDomainContactId", newDomainUser.InviteDomainContactId, 0);
            newDomainUserXml.SetValue("DomainContactDomainId", newDomainUser.DomainContactDomainId, 0);
            newDomainUserXml.SetValue("DomainId", newDomainUser.DomainId, 0);
            newDomainUserXml.SetValue("DomainUserId", newDomainUser.DomainUserId, 0);
            newDomainUserXml.SetValue("EmailAddress", newDomainUser.EmailAddress, null);
            newDomainUserXml.SetValue("ErrorContent", newDomainUser.ErrorContent, null);
            newDomainUserXml.SetValue("FirstName", newDomainUser.FirstName, null);
            newDomainUserXml.SetValue("FooterContent", newDomainUser.FooterContent, null);
            newDomainUserXml.SetValue("HeaderContent", newDomainUser.HeaderContent, null);
            newDomainUserXml.SetValue("InDomainCompany", newDomainUser.InDomainCompany, false);
            newDomainUserXml.SetValue("InitiatorContactName", newDomainUser.InitiatorContactName, null);
            newDomainUserXml.SetValue("InitiatorDomainUserId", newDomainUser.InitiatorDomainUserId, 0);
            newDomainUserXml.SetValue("InitiatorEmailAddress", newDomainUser.InitiatorEmailAddress, null);
            newDomainUserXml.SetValue("LastName", newDomainUser.LastName, null);
            // CreateRegistrationXml writes OriginatingCompanyName again inside RegistrationInfo,
            // so the serialized form carries it twice.
            newDomainUserXml.SetValue("OriginatingCompanyName", newDomainUser.OriginatingCompanyName, null);
            newDomainUserXml.SetValue("PendingDomainUserId", newDomainUser.PendingDomainUserId, 0);
            newDomainUserXml.SetValue("AssignmentToken", newDomainUser.AssignmentToken, null);

            // A null key produces no wrapper at all, and createFromXml treats a missing wrapper as
            // an absent key.
            if (newDomainUser.CommunityContactKey != null)
            {
                System.Xml.Linq.XElement communityContactKeyXml = new System.Xml.Linq.XElement("CommunityContactKey");
                communityContactKeyXml.Add(new entity.loader.EntityKeyLoader().CreateXml(newDomainUser.CommunityContactKey));
                newDomainUserXml.Add(communityContactKeyXml);
            }

            if (newDomainUser.CommunityCompanyKey != null)
            {
                System.Xml.Linq.XElement communityCompanyKeyXml = new System.Xml.Linq.XElement("CommunityCompanyKey");
                communityCompanyKeyXml.Add(new entity.loader.EntityKeyLoader().CreateXml(newDomainUser.CommunityCompanyKey));
                newDomainUserXml.Add(communityCompanyKeyXml);
            }

            if (newDomainUser.WorkflowKey != null)
            {
                System.Xml.Linq.XElement workflowKeyXml = new System.Xml.Linq.XElement("WorkflowKey");
                workflowKeyXml.Add(new entity.loader.EntityKeyLoader().CreateXml(newDomainUser.WorkflowKey));
                newDomainUserXml.Add(workflowKeyXml);
            }

            newDomainUserXml.Add(CreateRegistrationXml(newDomainUser));
        }
    }
}
