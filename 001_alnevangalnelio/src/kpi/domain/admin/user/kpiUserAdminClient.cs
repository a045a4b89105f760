/*
 * Calls the domain-level user administration service through host routes, covering account
 * recertification, test impersonation, onboarding import of users and per-user email settings.
 * Every method follows the same steps: it builds a route from a template, adds values for the
 * placeholders the caller supplies, then issues a GET or POST through CreateServiceCall and awaits
 * the typed result. Placeholders such as domainKey and projectId are never set in these methods.
 * Onboarding works on batches of users that are fetched, saved or processed, and a batch is
 * imported by its domain key and id.
 */
namespace alnevan.galnelio.kpi.domain.admin.user;

using alnevan.galnelio.kpi.domain.admin.user.settings;
using alnevan.galnelio.user;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

public class kpiUserAdminClient : kpiClient
{
    public kpiUserAdminClient(kpiClient parent)
        : base(parent)
    {
    }

    /// <summary>
    /// Starts a recertification run with the posted dates and reminder settings. The answer comes
    /// wrapped in kpiResult around the current recertification info.
    /// </summary>
    public async Task<kpiResult<CurrentRecertificationInfo>> InitiateRecertification(IntiateRecertificationRequest initiateRecertificationRequest)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/initiate");
        return await CreateServiceCall(route).Post<kpiResult<CurrentRecertificationInfo>, IntiateRecertificationRequest>(initiateRecertificationRequest);
    }

    /// <summary>
    /// Returns the report body as a string for the recertification with this id.
    /// </summary>
    public async Task<string> DownloadRecertificationReport(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/{id}/downloadreport");
        route.AddRouteValue("id", id);
        return await CreateServiceCall(route).Get<string>();
    }

    public async Task<CurrentRecertificationInfo> CurrentRecertification()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/current");
        return await CreateServiceCall(route).Get<CurrentRecertificationInfo>();
    }

    /// <summary>
    /// Reads one user's recertification state; the id fills the user segment of the route.
    /// </summary>
    public async Task<UserRecertificationInfo> UserRecertification(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/user/{id}");
        route.AddRouteValue("id", id);
        return await CreateServiceCall(route).Get<UserRecertificationInfo>();
    }

    /// <summary>
    /// Posts the approver entity ids as a bare long array body and returns the user's updated
    /// recertification info.
    /// </summary>
    public async Task<UserRecertificationInfo> UpdateApprovers(long id, long[] approverEntityIds)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/user/{id}/updateapprovers");
        route.AddRouteValue("id", id);
        return await CreateServiceCall(route).Post<UserRecertificationInfo, long[]>(approverEntityIds);
    }

    public async Task<TestingInfo> TestingInfo(string username)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{username}/testing/info");
        route.AddRouteValue("username", username);
        return await CreateServiceCall(route).Get<TestingInfo>();
    }

    /// <summary>
    /// This is a POST with no body; the response carries the username and auth token for that user.
    /// </summary>
    public async Task<ImpersonateInfo> Impersonate(string username)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{username}/testing/impersonate");
        route.AddRouteValue("username", username);
        return await CreateServiceCall(route).Post<ImpersonateInfo>();
    }

    /// <summary>
    /// Posts the override date and the name of whoever overrode it for this user, then returns the
    /// updated recertification info.
    /// </summary>
    public async Task<UserRecertificationInfo> Override(long id, OverrideRequest overrideRequest)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/recertification/user/{id}/override");
        route.AddRouteValue("id", id);
        return await CreateServiceCall(route).Post<UserRecertificationInfo, OverrideRequest>(overrideRequest);
    }

    #region User Import
    /// <summary>
    /// Checks one email address, which is placed in the URL path, and returns a single validation
    /// result.
    /// </summary>
    public async Task<UserEmailValidationResult> ValidateEmail(string email)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/validateEmail/{email}");
        route.AddRouteValue("email", email);

        return await CreateServiceCall(route).Get<UserEmailValidationResult>();
    }

    /// <summary>
    /// Uses the same email path pattern as ValidateEmail, but returns a list of validation results.
    /// </summary>
    public async Task<List<UserEmailValidationResult>> ResolveMultiProfileUsers(string email)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/ResolveMultiProfileUsers/{email}");
        route.AddRouteValue("email", email);

        return await CreateServiceCall(route).Get<List<UserEmailValidationResult>>();
    }

    /// <summary>
    /// Uses POST so that the request object travels in the body rather than in the path.
    /// </summary>
    public async Task<UserContactsRefreshInfo> GetOnboardingUsers(UserContactsRequest request)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/getOnboardingUsers");

        return await CreateServiceCall(route).Post<UserContactsRefreshInfo, UserContactsRequest>(request);
    }

    public async Task<UserContactsOperationsInfo> GetOnboardingUsersOperationsState()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/getOnboardingUsersOperationsState");

        return await CreateServiceCall(route).Get<UserContactsOperationsInfo>();
    }

    /// <summary>
    /// Posts the list of onboarding entry ids to remove, and the service answers with a single
    /// bool.
    /// </summary>
    public async Task<bool> RemoveOnboardingUsers(List<long> idsToRemove)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/RemoveOnboardingUsers");
        return await CreateServiceCall(route).Post<bool, List<long>>(idsToRemove);
    }

    /// <summary>
    /// Save and Process post the same UserContactsUpdateInfo. Save returns refresh info, while
    /// Process returns operations info, as GetOnboardingUsersOperationsState does.
    /// </summary>
    public async Task<UserContactsRefreshInfo> SaveOnboardingUserContacts(UserContactsUpdateInfo contactInfos)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/saveOnboardingUser");
        return await CreateServiceCall(route).Post<UserContactsRefreshInfo, UserContactsUpdateInfo>(contactInfos);
    }

    public async Task<UserContactsOperationsInfo> ProcessOnboardingUserContacts(UserContactsUpdateInfo contactInfos)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/processOnboardingUser");
        return await CreateServiceCall(route).Post<UserContactsOperationsInfo, UserContactsUpdateInfo>(contactInfos);
    }

    /// <summary>
    /// Both batch values go into the path, and a POST with no body starts the import and returns
    /// operations info.
    /// </summary>
    public async Task<UserContactsOperationsInfo> ImportUserContacts(string batchDomainKey, string batchId)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/importOnboardingUser/batchDomainKey/{batchDomainKey}/batchId/{batchId}");
        route.AddRouteValue("batchDomainKey", batchDomainKey);
        route.AddRouteValue("batchId", batchId);

        return await CreateServiceCall(route).Post<UserContactsOperationsInfo>();
    }

    /// <summary>
    /// Returns the raw response stream for the caller to read instead of a deserialized object. The
    /// cancellation token is passed to GetStream.
    /// </summary>
    public async Task<Stream> GetExcelImportTemplate(CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/onboarding/getExcelImportTemplate");

        return await CreateServiceCall(route).GetStream(cancellationToken);
    }
    #endregion

    #region User Settings
    /// <summary>
    /// Reads both the nullable per-user setting and the global setting for ad hoc emails.
    /// </summary>
    public async Task<DisableAdhocEmailsInfo> GetDisableAdhocEmailsInfo(long domainUserId)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableAdhocEmails");
        route.AddRouteValue("domainUserId", domainUserId);

        return await CreateServiceCall(route).Get<DisableAdhocEmailsInfo>();
    }

    /// <summary>
    /// Takes no arguments, so every placeholder in its template comes from outside this method.
    /// </summary>
    public async Task<bool> IsAdhocEmailDisabled()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{projectId}/settings/isAdhocEmailDisabled");

        return await CreateServiceCall(route).Get<bool>();
    }

    /// <summary>
    /// Wraps the flag in a DisableAdhocEmailsRequest body. Its Disabled property is nullable, but
    /// this method always sends a value.
    /// </summary>
    public async Task<bool> UpdateDisableAdhocEmails(long domainUserId, bool disabled)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableAdhocEmails");
        route.AddRouteValue("domainUserId", domainUserId);

        var request = new DisableAdhocEmailsRequest()
        {
            Disabled = disabled
        };

        return await CreateServiceCall(route).Post<bool, DisableAdhocEmailsRequest>(request);
    }

    /// <summary>
    /// The outbound-email methods mirror the ad hoc ones, with their own routes, request type and
    /// info type.
    /// </summary>
    public async Task<DisableOutboundEmailsInfo> GetDisableOutboundEmailsInfo(long domainUserId)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableOutboundEmails");
        route.AddRouteValue("domainUserId", domainUserId);

        return await CreateServiceCall(route).Get<DisableOutboundEmailsInfo>();
    }

    public async Task<bool> IsOutboundEmailDisabled()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{projectId}/settings/isOutboundEmailDisabled");

        return await CreateServiceCall(route).Get<bool>();
    }

    public async Task<bool> UpdateDisableOutboundEmails(long domainUserId, bool disabled)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableOutboundEmails");
        route.AddRouteValue("domainUserId", domainUserId);

        var request = new DisableOutboundEmailsRequest()
        {
            Disabled = disabled
        };

        return await CreateServiceCall(route).Post<bool, DisableOutboundEmailsRequest>(request);
    }
    #endregion
}
