/*
 * Issues add-contact and remove-contact calls for one group, identified either by numeric id or by
 * name. The constructor chosen sets GroupId or GroupName. Each method then tests GroupId > 0 to
 * pick the route template. The addDefaultRouteValues override applies the same test, so the route
 * value it adds always matches the placeholder in the template. The contact id is added to the
 * route before the service call is built.
 */
namespace alnevan.galnelio.kpi.domain.admin.group;

using System;
using System.Threading.Tasks;

public class kpiGroupAdminClient : kpiClient
{
    public string GroupName { get; protected set; }
    public long GroupId { get; protected set; }

    [Obsolete("GroupNames can have characters that do not work with URL routing like /")]
    public kpiGroupAdminClient(kpiClient parent, string groupName)
        : base(parent)
    {
        this.GroupName = groupName;
    }

    public kpiGroupAdminClient(kpiClient parent, long groupId)
        : base(parent)
    {
        this.GroupId = groupId;
    }

    public async Task<string> AddContact(long contactEntityId)
    {
        kpiRoute route;
        // A GroupId of 0 or below selects the name-based route. This includes the default 0 left
        // by the name constructor.
        if (GroupId > 0)
        {
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupId:long}/addcontact/{contactEntityId=contactEntityId}");
        }
        else
        {
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupName}/addcontact/{contactEntityId=contactEntityId}");
        }
        route.AddRouteValue("contactEntityId", contactEntityId);
        return await CreateServiceCall(route).Get<string>();
    }

    public async Task<string> RemoveContact(long contactEntityId)
    {
        kpiRoute route;
        if (GroupId > 0)
        {
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupId:long}/removecontact/{contactEntityId=contactEntityId}");
        }
        else
        {
            route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupName}/removecontact/{contactEntityId=contactEntityId}");
        }
        route.AddRouteValue("contactEntityId", contactEntityId);
        return await CreateServiceCall(route).Get<string>();
    }

    #region Internal
    internal override void addDefaultRouteValues(kpiRoute route)
    {
        if (GroupId > 0)
        {
            route.AddRouteValue("groupId", GroupId);
        }
        else
        {
            route.AddRouteValue("groupName", GroupName);
        }
        // The group value is added first, and then the base class adds its own defaults.
        base.addDefaultRouteValues(route);
    }
    #endregion
}
