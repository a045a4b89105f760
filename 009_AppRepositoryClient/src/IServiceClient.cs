/*
 * Declares the asynchronous operations of a client for an app repository. It reads dev groups,
 * environments, app definitions and revision histories. It publishes or unpublishes apps and
 * manages publish requests between a source and a target dev group. Every member returns a Task,
 * so callers await each result.
 */
using AppRepository.Client.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppRepository.Client
{
    public interface IServiceClient
    {
        /// <summary>
        /// Takes an app, its dev group and a revision, plus a target dev group name, and yields one
        /// AppRevision.
        /// </summary>
        Task<AppRevision> FindCommonAncestor(string appname, string devgroupname, long revision, string targetdevgroupname);
        Task<GetDevGroups> GetDevGroups();
        Task<IEnumerable<string>> GetEnvironments();
        Task<GetDefinition> GetDefinition(string appname, string devgroup);
        Task<GetDefinition> GetDefinition(string appname, string devgroup, long revision);
        Task<GetDefinitions> GetDefinitions();
        Task<List<AppRevision>> GetAppRevisions(string appname, string devgroup);
        /// <summary>
        /// The projectId may be null here, while CreatePublishRequest requires a non-null one.
        /// </summary>
        Task<List<PublishedApp>> Publish(string devgroup, string comment, long? projectId, List<PublishApp> publishApps);
        Task<string> Unpublish(string devgroup, string appname);
        Task<List<PublishRequest>> GetActivePublishRequests(string sourceDevGroupName, string targetDevGroupName);
        Task<PublishRequest> CreatePublishRequest(string sourceDevGroupName, string targetDevGroupName,
            string title, string description, long projectId, List<PublishApp> publishApps, List<string> optionalReviewers, List<string> requiredReviewers);
        /// <summary>
        /// Takes a single PublishApp, while creation takes a list of them.
        /// </summary>
        Task<PublishRequest> UpdatePublishRequest(long publishRequestId, PublishApp publishApp);
        Task AbandonPublishRequest(long publishRequestId);
    }
}
