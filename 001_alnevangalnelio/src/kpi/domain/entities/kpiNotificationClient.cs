/*
 * Posts a notification check request to the domain-level notifications endpoint and returns the
 * deserialized NotificationCheckResult. No route values are added besides the defaults.
 */
using System.Net.Http;
using System.Threading.Tasks;
using alnevan.galnelio.kpi.domain.notification;

namespace alnevan.galnelio.kpi.domain.entities;

public class kpiNotificationClient : kpiClient
{
    public kpiNotificationClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<NotificationCheckResult> Check(NotificationCheckRequest checkRequest)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/notifications/check");
        return await CreateServiceCall(route, 5).Post<NotificationCheckResult, NotificationCheckRequest>(checkRequest);
    }
}
