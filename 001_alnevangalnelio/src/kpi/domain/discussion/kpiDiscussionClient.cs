/*
 * Client for the domain discussion endpoints. Their routes hold only domainKey, with no project
 * segment. It adds, deletes, restores and marks posts as viewed, reads discussions, unread counts
 * and source-record links, and saves discussions. Each method builds its route from
 * CreateDefaultRoute, adds the id values and returns the service call's task directly without
 * awaiting it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.discussion;

namespace alnevan.galnelio.kpi.domain.discussion;

public class kpiDiscussionClient : kpiClient
{
    public kpiDiscussionClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public Task<PostInfo> AddPost(PostInfo postInfo)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/post/add");
        // Posts the PostInfo and returns the server's copy, which may carry values that the sent
        // object lacked.
        return CreateServiceCall(route, 5).Post<PostInfo, PostInfo>(postInfo);
    }
    
    /// <summary>
    /// Removes a whole discussion by id. DeletePost targets a single post under /post/delete
    /// instead.
    /// </summary>
    public Task<bool> Delete(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/delete/{id}");
        route.AddRouteValue("id", id);
        // Bodyless POST: the id in the path is the only input.
        return CreateServiceCall(route, 5).Post<bool> ();
    }
    
    public Task<bool> DeletePost(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/post/delete/{id}");
        route.AddRouteValue("id", id);
        return CreateServiceCall(route, 5).Post<bool> ();
    }
    
    public Task<DiscussionInfo> Get(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/get/{id}");
        route.AddRouteValue("id", id);
        return CreateServiceCall(route, 5).Get<DiscussionInfo>();
    }
    
    public Task<string> GetSourceRecordLink(long id, string domainCode)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/getsourcerecordlink/{id}/{domainCode}");
        route.AddRouteValue("id", id);
        route.AddRouteValue("domainCode", domainCode);
        return CreateServiceCall(route, 5).Get<string>();
    }
    
    /// <summary>
    /// Result is a nullable long, so a response without a count comes back as null rather than
    /// zero.
    /// </summary>
    public Task<long?> GetUnreadCount(long sourceRecordId)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/getunreadcount/{sourceRecordId}");
        route.AddRouteValue("sourceRecordId", sourceRecordId);
        return CreateServiceCall(route, 5).Get<long?>();
    }
    
    /// <summary>
    /// The discussion id goes in the path, and the ids of the viewed posts are sent as the JSON
    /// body.
    /// </summary>
    public Task<bool> MarkPostViewed(long discussionId, List<long> ids)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/post/markviewed/{discussionId}");
        route.AddRouteValue("discussionId", discussionId);
        return CreateServiceCall(route, 5).Post<bool, List<long>>(ids);
    }
    
    /// <summary>
    /// Counterpart of DeletePost on the /post/restore path, keyed by the same post id.
    /// </summary>
    public Task<bool> RestorePost(long id)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/post/restore/{id}");
        route.AddRouteValue("id", id);
        return CreateServiceCall(route, 5).Post<bool> ();
    }

    /// <summary>
    /// Posts the whole DiscussionInfo and returns the saved version from the server.
    /// </summary>
    public Task<DiscussionInfo> Save(DiscussionInfo discussionInfo)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/discussion/save");
        return CreateServiceCall(route, 5).Post<DiscussionInfo, DiscussionInfo>(discussionInfo);
    }

}
