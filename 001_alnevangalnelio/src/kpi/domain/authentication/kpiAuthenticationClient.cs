/*
 * Manages a domain's authentication groups and group criteria, the group assigned to each user,
 * SSO connections, MFA providers and TOTP enrollment. Every route starts with
 * host/domains/{domainKey} instead of the v1 prefix that the app clients use, and no method fills
 * {domainKey} itself. Methods named Get issue a GET, and the others issue a POST. In Post, the
 * first type argument is the reply type and the optional second one is the body type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.authentication;

namespace alnevan.galnelio.kpi.domain.authentication
{
    public class kpiAuthenticationClient : kpiClient
    {
        /// <summary>
        /// Accepts any kpiClient as parent, unlike the app clients, which each require a specific
        /// parent type.
        /// </summary>
        public kpiAuthenticationClient(kpiClient parent) : base(parent)
        {
        }

        public async Task<AuthenticationGroup?> GetDefaultAuthenticationGroup()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/getdefault");
            return await CreateServiceCall(route).Get<AuthenticationGroup>();
        }

        /// <summary>
        /// The server's reply replaces the local parameter and is returned; the caller's variable
        /// still points at the object it passed in.
        /// </summary>
        public async Task<AuthenticationGroup?> SetDefaultAuthenticationGroup(AuthenticationGroup authenticationGroup)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/setdefault");
            authenticationGroup = await CreateServiceCall(route).Post<AuthenticationGroup, AuthenticationGroup>(authenticationGroup);
            return authenticationGroup;
        }

        public async Task<IEnumerable<AuthenticationGroup>?> GetAuthenticationGroups()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/get");
            return await CreateServiceCall(route).Get<IEnumerable<AuthenticationGroup>>();
        }

        /// <summary>
        /// Saving and removing both post a single group and read back a list of groups.
        /// </summary>
        public async Task<IEnumerable<AuthenticationGroup>?> SaveAuthenticationGroup(AuthenticationGroup authenticationGroup)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/save");
            return await CreateServiceCall(route).Post<IEnumerable<AuthenticationGroup>, AuthenticationGroup>(authenticationGroup);
        }

        public async Task<IEnumerable<AuthenticationGroup>?> RemoveAuthenticationGroup(AuthenticationGroup authenticationGroup)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/remove");
            return await CreateServiceCall(route).Post<IEnumerable<AuthenticationGroup>, AuthenticationGroup>(authenticationGroup);
        }

        public async Task<IEnumerable<AuthenticationGroupCriteria>?> GetAuthenticationGroupCriterias()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroupcriteria");
            return await CreateServiceCall(route).Get<IEnumerable<AuthenticationGroupCriteria>>();
        }

        /// <summary>
        /// Uses the same route as GetAuthenticationGroupCriterias; only the POST verb and the
        /// posted collection set the two apart.
        /// </summary>
        public async Task<IEnumerable<AuthenticationGroupCriteria>?> SaveAuthenticationGroupCriterias(IEnumerable<AuthenticationGroupCriteria> authenticationGroupCriterias)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroupcriteria");
            return await CreateServiceCall(route).Post<IEnumerable<AuthenticationGroupCriteria>, IEnumerable<AuthenticationGroupCriteria>>(authenticationGroupCriterias);
        }

        /// <summary>
        /// Fills domainUserId from the long argument and reads that user's
        /// DomainUserAuthenticationGroup.
        /// </summary>
        public async Task<DomainUserAuthenticationGroup?> GetDomainUserAuthenticationGroup(long domainUserId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/domainuser/get/{domainUserId=domainUserId}");
            route.AddRouteValue("domainUserId", domainUserId);
            return await CreateServiceCall(route).Get<DomainUserAuthenticationGroup>();
        }

        public async Task<DomainUserAuthenticationGroup?> SetDomainUserAuthenticationGroupId(long domainUserId, long? authenticationGroupId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authenticationgroups/domainuser/set/{domainUserId=domainUserId}/{authenticationGroupId=authenticationGroupId}");
            route.AddRouteValue("domainUserId", domainUserId);
            // A null authenticationGroupId is sent as 0, so arguments (5, null) fill domainUserId
            // 5 and authenticationGroupId 0, while a non-null 12 is sent as 12. The POST has no
            // body.
            route.AddRouteValue("authenticationGroupId", authenticationGroupId ?? 0);
            return await CreateServiceCall(route).Post<DomainUserAuthenticationGroup>();
        }

        /// <summary>
        /// Reads the domain's SSO connections as a list; GetDomainMfaProviders below does the same
        /// for MFA providers.
        /// </summary>
        public async Task<IEnumerable<DomainSsoConnection>?> GetDomainSsoConnections()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/sso/connections");
            return await CreateServiceCall(route).Get<IEnumerable<DomainSsoConnection>>();
        }

        public async Task<IEnumerable<DomainMfaProvider>?> GetDomainMfaProviders()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/mfa/providers");
            return await CreateServiceCall(route).Get<IEnumerable<DomainMfaProvider>>();
        }

        /// <summary>
        /// Reads a plain boolean that tells whether the user has TOTP enrolled.
        /// </summary>
        public async Task<bool> GetTotpEnrolled(long domainUserId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authentication/domainuser/totp/enrolled/{domainUserId=domainUserId}");
            route.AddRouteValue("domainUserId", domainUserId);
            return await CreateServiceCall(route).Get<bool>();
        }

        /// <summary>
        /// Sends a POST with no body and returns the boolean reply as it is.
        /// </summary>
        public async Task<bool> RemoveTotpEnrollment(long domainUserId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/authentication/domainuser/totp/remove/{domainUserId=domainUserId}");
            route.AddRouteValue("domainUserId", domainUserId);
            return await CreateServiceCall(route).Post<bool>();
        }

        /// <summary>
        /// Puts username and the connection name in the route. The token is not placed in the
        /// route; it is sent as the POST body, and the reply is a boolean.
        /// </summary>
        public async Task<bool> ValidateSsoTokenAsync(string username, string token, string ssoConnectionName)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/sso/connections/{connectionName}/validatetoken/{username}");
            route.AddRouteValue("username", username);
            route.AddRouteValue("connectionName", ssoConnectionName);
            return await CreateServiceCall(route).Post<bool, string>(token);
        }

    }

}
