/*
 * Client for the invitation-driven onboarding flow, plus the data classes its callers exchange.
 * Each method builds a host/onboarding route, sets its placeholders from the arguments and sends a
 * single GET or POST. No method here reads Context directly, so GetCompanyLogo even takes
 * domainKey as an argument. Placeholders with a trailing ? mark optional segments.
 * UpdateInvitation and CompleteInvitation are the only calls that POST.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using alnevan.galnelio.account;
using alnevan.galnelio.company;

namespace alnevan.galnelio.kpi.onboarding
{
    public class kpiOnboardingClient : kpiClient, kpiIClientContextProvider
    {
        public kpiClientContext Context { get; protected set; }


        public kpiOnboardingClient(kpiClientContext context)
            : base(null)
        {
            this.Context = context;
        }

        /// <summary>
        /// The searchTerms segment is optional in the template, so the search text can be left out
        /// of the path.
        /// </summary>
        public async Task<IEnumerable<Company>> SearchCompanies(string searchText)
        {
            var route = CreateDefaultRoute("host/onboarding/search/{searchTerms?}");
            route.AddRouteValue("searchTerms", searchText);

            return await CreateServiceCall(route).Get<IEnumerable<Company>>();
        }

        /// <summary>
        /// Returns the label as a plain string. cultureCode has no default here, and its segment is
        /// optional.
        /// </summary>
        public async Task<string> GetExpirationDateLabel(string invitationKey, string cultureCode)
        {
            var route = CreateDefaultRoute("host/onboarding/expirationDateLabel/{invitationKey}/{cultureCode?}");
            route.AddRouteValue("invitationKey", invitationKey);
            route.AddRouteValue("cultureCode", cultureCode);

            return await CreateServiceCall(route).Get<string>();
        }

        /// <summary>
        /// Both keys come from the arguments rather than the context, and communityKey fills the
        /// optional segment.
        /// </summary>
        public async Task<string> GetCompanyLogo(string domainKey, string communityKey)
        {
            var route = CreateDefaultRoute("host/onboarding/companyLogo/{domainKey}/{communityKey?}");
            route.AddRouteValue("domainKey", domainKey);
            route.AddRouteValue("communityKey", communityKey);

            return await CreateServiceCall(route).Get<string>();
        }

        /// <summary>
        /// GetInvitation and GetDefaultCompany default cultureCode to "en", while
        /// GetExpirationDateLabel and CompleteInvitation have no default.
        /// </summary>
        public async Task<InvitationEntry> GetInvitation(string invitationKey, string cultureCode = "en")
        {
            var route = CreateDefaultRoute("host/onboarding/invitation/{invitationKey}/{cultureCode?}");
            route.AddRouteValue("invitationKey", invitationKey);
            route.AddRouteValue("cultureCode", cultureCode);

            return await CreateServiceCall(route).Get<InvitationEntry>();
        }

        public async Task<Company> GetDefaultCompany(string invitationKey, string cultureCode = "en")
        {
            var route = CreateDefaultRoute("host/onboarding/defaultCompany/{invitationKey}");
            route.AddRouteValue("invitationKey", invitationKey);
            route.AddRouteValue("cultureCode", cultureCode);

            return await CreateServiceCall(route).Get<Company>();
        }

        public async Task<UpdateInvitationResult> UpdateInvitation(InvitationEntry invitationEntry)
        {
            var route = CreateDefaultRoute("host/onboarding/update");

            return await CreateServiceCall(route).Post<UpdateInvitationResult, InvitationEntry>(invitationEntry);
        }

        /// <summary>
        /// Only the invitation key is sent, so the duplicate check is keyed on it rather than on a
        /// domain name.
        /// </summary>
        public async Task<CheckDuplicateResult> CheckDuplicateDomain(string invitationKey)
        {
            var route = CreateDefaultRoute("host/onboarding/checkDuplicate/{invitationKey}");
            route.AddRouteValue("invitationKey", invitationKey);

            return await CreateServiceCall(route).Get<CheckDuplicateResult>();
        }

        /// <summary>
        /// A POST with no body: both keys travel in the path, and cultureCode is required here
        /// because its segment has no ?.
        /// </summary>
        public async Task<CompleteInvitationResult> CompleteInvitation(string invitationKey, string cultureCode)
        {
            var route = CreateDefaultRoute("host/onboarding/complete/{invitationKey}/{cultureCode}");
            route.AddRouteValue("invitationKey", invitationKey);
            route.AddRouteValue("cultureCode", cultureCode);

            return await CreateServiceCall(route).Post<CompleteInvitationResult>();
        }

        public async Task<InvitationStatus> GetInvitationStatus(string invitationKey)
        {
            var route = CreateDefaultRoute("host/onboarding/status/{invitationKey}");
            route.AddRouteValue("invitationKey", invitationKey);

            return await CreateServiceCall(route).Get<InvitationStatus>();
        }
    }

    #region Data Structures

    public class Language
    {
        public long id { get; set; }
        public string code { get; set; }
        public string label { get; set; }
    }

    /// <summary>
    /// Pairs a web domain with a flag for automatic joining, and nothing here checks the domain's
    /// format.
    /// </summary>
    public class OrganizationUsers
    {
        public string WebDomain { get; set; }
        public bool AllowAutoJoin { get; set; }
    }

    public class PasswordSettings
    {
        public int minLength { get; set; }
        public int minUpperCaseCount { get; set; }
        public int minLowerCaseCount { get; set; }
        public int minNumberCount { get; set; }
        public int minSpecialCount { get; set; }

        /// <summary>
        /// Copies all five minimums one to one. minNumberCount maps to MinNumCount, the only name
        /// that differs beyond casing.
        /// </summary>
        public PasswordSettingData ToPasswordSettingData()
        {
            return new PasswordSettingData
            {
                MinLength = this.minLength,
                MinLowerCaseCount = this.minLowerCaseCount,
                MinNumCount = this.minNumberCount,
                MinSpecialCount = this.minSpecialCount,
                MinUpperCaseCount = this.minUpperCaseCount
            };
        }
    }

    /// <summary>
    /// The constructor creates an empty Address and CreditCard, so a new Payment has no null
    /// sub-objects, and updatePayment starts false.
    /// </summary>
    public class Payment
    {
        public bool updatePayment { get; set; }
        public Address address { get; set; }
        public CreditCard creditCard { get; set; }
        public Payment()
        {
            this.address = new Address();
            this.creditCard = new CreditCard();
        }
    }

    /// <summary>
    /// apps starts as an empty list, while label and domainLabel stay null until set.
    /// </summary>
    public class SharedProject
    {
        public string label { get; set; }
        public string domainLabel { get; set; }

        public List<SharedProjectApp> apps { get; set; }

        public SharedProject()
        {
            this.apps = new List<SharedProjectApp>();
        }
    }

    public class SharedProjectApp
    {
        public string name { get; set; }
        public string label { get; set; }
    }


    /// <summary>
    /// States or provinces are identified by countryCode plus stateProvinceCode, with a display
    /// label.
    /// </summary>
    public class StateProvince
    {
        public string countryCode { get; set; }
        public string stateProvinceCode { get; set; }
        public string label { get; set; }
    }

    public class Timezone
    {
        public long id { get; set; }
        public string name { get; set; }
        public string label { get; set; }
    }

    /// <summary>
    /// Adds no members to InvitationResultBase; UpdateInvitation returns it.
    /// </summary>
    public class UpdateInvitationResult : InvitationResultBase
    {
    }

    #endregion
}
