/*
 * Lists a project's groups and hands out per-group clients that take this client as parent.
 */
namespace alnevan.galnelio.kpi.domain.admin.group;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class kpiGroupsAdminClient : kpiClient
{
    public kpiGroupsAdminClient(kpiClient parent)
        : base(parent)
    {
    }

    public async Task<IEnumerable<GroupInfo>> GetGroups()
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/groups/list");
        return await CreateServiceCall(route).Get<IEnumerable<GroupInfo>>();
    }

    [Obsolete("GroupNames can have characters that do not work with URL routing like /")]
    public kpiGroupAdminClient Group(string groupName)
    {
        return new kpiGroupAdminClient(this, groupName);
    }

    /// <summary>
    /// Prefer this overload, because the id route avoids group names that break URL routing. A
    /// positive id selects the id-based templates in kpiGroupAdminClient.
    /// </summary>
    public kpiGroupAdminClient Group(long groupId)
    {
        return new kpiGroupAdminClient(this, groupId);
    }
}
