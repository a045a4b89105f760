// Stand-in for the app repository web service: only what the routes WebServiceClient calls need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AppRepository.Client;
using AppRepository.Client.Model;

namespace AppRepositoryService
{
    /// <summary>
    /// Keeps the published app definitions, their revisions and the publish requests in memory.
    /// Revision and request ids count up from 1 across all dev groups.
    /// </summary>
    public class RepositoryStore
    {
        private readonly object _lock = new object();
        private readonly RepositorySettings _settings;
        private readonly List<AppRevision> _revisions = new List<AppRevision>();
        private readonly Dictionary<long, string> _contents = new Dictionary<long, string>();
        // The current revision of each published app, keyed by dev group and app name.
        private readonly Dictionary<(string DevGroup, string App), long> _current = new Dictionary<(string, string), long>();
        private readonly List<PublishRequest> _requests = new List<PublishRequest>();
        private long _lastRevisionId;
        private long _lastRequestId;

        public RepositoryStore(RepositorySettings settings)
        {
            _settings = settings;
        }

        public RepositorySettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// The user name when the pair matches an account, else null.
        /// </summary>
        public string Authenticate(string username, string password)
        {
            var user = _settings.Users.FirstOrDefault(u => u.Name == username && u.Password == password);
            return user?.Name;
        }

        public GetDevGroups GetDevGroups(string user)
        {
            var result = new GetDevGroups();
            result.DevGroups.AddRange(_settings.DevGroups.Where(g => IsMember(g, user)).Select(g => ToDevGroup(g, user)));
            return result;
        }

        public GetDevGroup GetDevGroup(string user, string devGroup)
        {
            return ToDevGroup(ReadableGroup(user, devGroup), user);
        }

        public GetDefinition GetDefinition(string user, string appName, string devGroup, long? revision)
        {
            lock (_lock)
            {
                var group = ReadableGroup(user, devGroup);
                long id;
                if (revision.HasValue)
                {
                    id = revision.Value;
                    if (!_revisions.Any(r => r.Revision == id && r.AppName == appName && r.DevGroupName == group.Name))
                    {
                        throw new RepositoryFault(404, ErrorType.General, $"Revision {id} of app '{appName}' is not in dev group '{devGroup}'.");
                    }
                }
                else if (!_current.TryGetValue((group.Name, appName), out id))
                {
                    throw new RepositoryFault(404, ErrorType.General, $"App '{appName}' is not published in dev group '{devGroup}'.");
                }
                return ToGetDefinition(group, _revisions.First(r => r.Revision == id));
            }
        }

        public GetDefinitions GetDefinitions(string user)
        {
            lock (_lock)
            {
                var result = new GetDefinitions();
                foreach (var group in _settings.DevGroups.Where(g => IsMember(g, user)))
                {
                    result.Definitions.AddRange(CurrentDefinitions(group));
                }
                return result;
            }
        }

        public List<GetDefinition> GetDevGroupDefinitions(string user, string devGroup)
        {
            lock (_lock)
            {
                var group = ReadableGroup(user, devGroup);
                return CurrentRevisions(group).Select(r => ToGetDefinition(group, r)).ToList();
            }
        }

        public List<Definition> GetDevGroupApps(string user, string devGroup)
        {
            lock (_lock)
            {
                return CurrentDefinitions(ReadableGroup(user, devGroup)).ToList();
            }
        }

        /// <summary>
        /// Every revision of the app in the group, newest first, including those that wait in a
        /// publish request.
        /// </summary>
        public List<AppRevision> GetAppRevisions(string user, string appName, string devGroup)
        {
            lock (_lock)
            {
                var group = ReadableGroup(user, devGroup);
                return _revisions.Where(r => r.AppName == appName && r.DevGroupName == group.Name).OrderByDescending(r => r.Revision).ToList();
            }
        }

        public List<AppRevision> GetAllAppRevisions(string user)
        {
            lock (_lock)
            {
                var groups = _settings.DevGroups.Where(g => IsMember(g, user)).Select(g => g.Name).ToList();
                return _revisions.Where(r => groups.Contains(r.DevGroupName)).OrderByDescending(r => r.Revision).ToList();
            }
        }

        /// <summary>
        /// Walks back from the revision through each one's predecessor in its own group and the
        /// revision it was taken from, and returns the newest one reached in the target group.
        /// </summary>
        public AppRevision FindCommonAncestor(string user, string appName, string devGroup, long revision, string targetDevGroup)
        {
            lock (_lock)
            {
                ReadableGroup(user, devGroup);
                var target = ReadableGroup(user, targetDevGroup);
                var seen = new HashSet<long>();
                var pending = new Stack<long>();
                pending.Push(revision);
                AppRevision best = null;
                while (pending.Count > 0)
                {
                    var id = pending.Pop();
                    var found = _revisions.FirstOrDefault(r => r.Revision == id);
                    if (found == null || !seen.Add(id))
                    {
                        continue;
                    }
                    if (found.DevGroupName == target.Name && found.PublishRequest == null && (best == null || found.Revision > best.Revision))
                    {
                        best = found;
                    }
                    var previous = _revisions.Where(r => r.AppName == found.AppName && r.DevGroupName == found.DevGroupName && r.Revision < found.Revision && r.PublishRequest == null)
                        .OrderByDescending(r => r.Revision).FirstOrDefault();
                    if (previous != null)
                    {
                        pending.Push(previous.Revision);
                    }
                    if (found.SourceRevision.HasValue)
                    {
                        pending.Push(found.SourceRevision.Value);
                    }
                }
                if (best == null)
                {
                    throw new RepositoryFault(404, ErrorType.General, $"Revision {revision} of app '{appName}' has no ancestor in dev group '{targetDevGroup}'.");
                }
                return best;
            }
        }

        /// <summary>
        /// Publishes every app or none: each must name the revision that is current in its group
        /// (0 for a new app) and hold well-formed XML, and the user must be a publisher of an
        /// ungated group.
        /// </summary>
        public List<PublishedApp> Publish(string user, Publish publish)
        {
            lock (_lock)
            {
                var errors = new List<AppRepositoryError>();
                foreach (var app in publish.Apps)
                {
                    var groupName = app.DevGroupName ?? publish.DevGroupName;
                    var group = FindGroup(groupName);
                    if (group == null || !group.Publishers.Contains(user))
                    {
                        errors.Add(new AppRepositoryError(ErrorType.DevGroupAccess, $"User '{user}' may not publish to dev group '{groupName}'.") { User = user, DevGroup = groupName, App = app.AppName });
                        continue;
                    }
                    if (group.Gated)
                    {
                        errors.Add(new AppRepositoryError(ErrorType.General, $"Dev group '{groupName}' is gated: create a publish request.") { User = user, DevGroup = groupName, App = app.AppName });
                        continue;
                    }
                    CheckApp(user, group, app, errors);
                }
                if (errors.Count > 0)
                {
                    throw new RepositoryFault(409, errors);
                }

                var published = new List<PublishedApp>();
                foreach (var app in publish.Apps)
                {
                    var group = FindGroup(app.DevGroupName ?? publish.DevGroupName);
                    var revision = AddRevision(user, group, app, publish.Comment, null);
                    _current[(group.Name, app.AppName)] = revision.Revision;
                    published.Add(new PublishedApp { DevGroup = group.Name, AppName = app.AppName, RevisionId = revision.Revision, SourceRevisionId = revision.SourceRevision });
                }
                return published;
            }
        }

        public void Unpublish(string user, Unpublish unpublish)
        {
            lock (_lock)
            {
                var group = FindGroup(unpublish.DevGroupName);
                if (group == null || !group.Publishers.Contains(user))
                {
                    throw new RepositoryFault(403, ErrorType.DevGroupAccess, $"User '{user}' may not unpublish from dev group '{unpublish.DevGroupName}'.");
                }
                if (!_current.Remove((group.Name, unpublish.AppName)))
                {
                    throw new RepositoryFault(404, ErrorType.General, $"App '{unpublish.AppName}' is not published in dev group '{unpublish.DevGroupName}'.");
                }
            }
        }

        /// <summary>
        /// Active requests the user can read; an empty or missing group name matches any group.
        /// </summary>
        public List<PublishRequest> GetActivePublishRequests(string user, string sourceDevGroupName, string targetDevGroupName)
        {
            lock (_lock)
            {
                return _requests.Where(r => r.Status == "Active"
                        && (string.IsNullOrEmpty(sourceDevGroupName) || r.SourceDevGroupName == sourceDevGroupName)
                        && (string.IsNullOrEmpty(targetDevGroupName) || r.TargetDevGroupName == targetDevGroupName)
                        && IsMember(FindGroup(r.TargetDevGroupName), user))
                    .ToList();
            }
        }

        /// <summary>
        /// Stores each app's contents as a revision of the target group that waits in the request
        /// and is not current until the request completes.
        /// </summary>
        public PublishRequest CreatePublishRequest(string user, CreatePublishRequest create)
        {
            lock (_lock)
            {
                var target = ReadableGroup(user, create.TargetDevGroupName);
                var errors = new List<AppRepositoryError>();
                foreach (var app in create.Apps)
                {
                    CheckApp(user, target, app, errors);
                }
                if (errors.Count > 0)
                {
                    throw new RepositoryFault(409, errors);
                }
                var project = _settings.Projects.FirstOrDefault(p => p.ProjectId == create.ProjectId);
                var request = new PublishRequest
                {
                    Id = ++_lastRequestId,
                    Username = user,
                    SourceDevGroupName = create.SourceDevGroupName,
                    TargetDevGroupName = target.Name,
                    ProjectName = project?.ProjectName,
                    Title = create.Title,
                    Description = create.Description,
                    Status = "Active",
                    CreatedTimestamp = DateTime.UtcNow,
                    LastModifiedTimestamp = DateTime.UtcNow,
                };
                foreach (var name in create.RequiredReviewers ?? new List<string>())
                {
                    request.Reviewers.Add(new PublishRequestReviewer { Id = request.Reviewers.Count + 1, Username = name, ReviewerType = "Required", Vote = "None" });
                }
                foreach (var name in create.OptionalReviewers ?? new List<string>())
                {
                    request.Reviewers.Add(new PublishRequestReviewer { Id = request.Reviewers.Count + 1, Username = name, ReviewerType = "Optional", Vote = "None" });
                }
                foreach (var app in create.Apps)
                {
                    AddRequestRevision(user, target, request, app);
                }
                _requests.Add(request);
                return request;
            }
        }

        /// <summary>
        /// Replaces the app's pending revision in the request with new contents; the one it
        /// replaces stays in the request, no longer active.
        /// </summary>
        public PublishRequest UpdatePublishRequest(string user, UpdatePublishRequest update)
        {
            lock (_lock)
            {
                var request = ActiveRequest(update.PublishRequestId);
                var target = ReadableGroup(user, request.TargetDevGroupName);
                var errors = new List<AppRepositoryError>();
                CheckApp(user, target, update.App, errors);
                if (errors.Count > 0)
                {
                    throw new RepositoryFault(409, errors);
                }
                foreach (var pairing in request.AppRevisions.Where(a => a.AppName == update.App.AppName))
                {
                    pairing.IsActive = false;
                }
                AddRequestRevision(user, target, request, update.App);
                request.LastModifiedTimestamp = DateTime.UtcNow;
                return request;
            }
        }

        public void AbandonPublishRequest(string user, long publishRequestId)
        {
            lock (_lock)
            {
                var request = ActiveRequest(publishRequestId);
                if (request.Username != user)
                {
                    throw new RepositoryFault(403, ErrorType.General, $"Only {request.Username} may abandon publish request {publishRequestId}.");
                }
                request.Status = "Abandoned";
                request.LastModifiedTimestamp = DateTime.UtcNow;
            }
        }

        public List<GetProject> GetActiveProjects()
        {
            return _settings.Projects.Where(p => p.ProjectEndDate >= DateTime.UtcNow.Date).ToList();
        }

        private void CheckApp(string user, DevGroupSetting group, PublishApp app, List<AppRepositoryError> errors)
        {
            _current.TryGetValue((group.Name, app.AppName), out var current);
            if (app.CurrentRevision != current)
            {
                errors.Add(new AppRepositoryError(ErrorType.VersionConflict, $"App '{app.AppName}' is at revision {current}, not {app.CurrentRevision}.")
                {
                    User = user,
                    DevGroup = group.Name,
                    App = app.AppName,
                    ExpectedRevisionId = current,
                    ProvidedRevisionId = app.CurrentRevision,
                });
            }
            try
            {
                XDocument.Parse(app.Contents ?? string.Empty);
            }
            catch (System.Xml.XmlException e)
            {
                errors.Add(new AppRepositoryError(ErrorType.InvalidXml, e.Message) { User = user, DevGroup = group.Name, App = app.AppName });
            }
        }

        private void AddRequestRevision(string user, DevGroupSetting target, PublishRequest request, PublishApp app)
        {
            var revision = AddRevision(user, target, app, request.Title, request.Id);
            request.AppRevisions.Add(new PublishRequestAppRevision
            {
                Id = request.AppRevisions.Count + 1,
                AppName = app.AppName,
                IsActive = true,
                SourceAppRevisionId = revision.Revision,
                TargetAppRevisionId = app.CurrentRevision,
                LastModifiedTimestamp = revision.CreatedTimestamp,
            });
        }

        private AppRevision AddRevision(string user, DevGroupSetting group, PublishApp app, string comment, long? publishRequest)
        {
            var revision = new AppRevision
            {
                AppName = app.AppName,
                Revision = ++_lastRevisionId,
                SourceRevision = app.SourceRevision,
                PublishRequest = publishRequest,
                OrganizationName = group.Organization,
                DevGroupName = group.Name,
                Comment = comment,
                User = user,
                CreatedTimestamp = DateTime.UtcNow,
            };
            _revisions.Add(revision);
            _contents[revision.Revision] = app.Contents;
            return revision;
        }

        private PublishRequest ActiveRequest(long id)
        {
            var request = _requests.FirstOrDefault(r => r.Id == id);
            if (request == null || request.Status != "Active")
            {
                throw new RepositoryFault(404, ErrorType.General, $"Publish request {id} is not active.");
            }
            return request;
        }

        private IEnumerable<AppRevision> CurrentRevisions(DevGroupSetting group)
        {
            return _current.Where(c => c.Key.DevGroup == group.Name).Select(c => _revisions.First(r => r.Revision == c.Value)).OrderBy(r => r.AppName);
        }

        private IEnumerable<Definition> CurrentDefinitions(DevGroupSetting group)
        {
            foreach (var revision in CurrentRevisions(group))
            {
                var pending = _requests.Any(r => r.Status == "Active" && r.TargetDevGroupName == group.Name && r.AppRevisions.Any(a => a.IsActive && a.AppName == revision.AppName));
                yield return new Definition
                {
                    Name = revision.AppName,
                    DevGroupOrganization = group.Organization,
                    DevGroup = group.Name,
                    ReleaseName = group.Release,
                    CurrentAppRevisionId = revision.Revision,
                    SourceAppRevisionId = revision.SourceRevision,
                    LastPublishedTimestamp = revision.CreatedTimestamp,
                    LastModifiedTimestamp = revision.CreatedTimestamp,
                    LastModifiedBy = revision.User,
                    IsGated = group.Gated,
                    HasPendingPublishRequest = pending,
                };
            }
        }

        private GetDefinition ToGetDefinition(DevGroupSetting group, AppRevision revision)
        {
            return new GetDefinition
            {
                Name = revision.AppName,
                DevGroupOrganization = group.Organization,
                DevGroup = group.Name,
                Content = _contents[revision.Revision],
                AppRevisionId = revision.Revision,
                SourceAppRevisionId = revision.SourceRevision,
            };
        }

        private GetDevGroup ToDevGroup(DevGroupSetting group, string user)
        {
            var canPublish = group.Publishers.Contains(user);
            return new GetDevGroup { Name = group.Name, Organization = group.Organization, Role = canPublish ? "Publisher" : "Member", CanPublish = canPublish, Release = group.Release };
        }

        private DevGroupSetting FindGroup(string name)
        {
            return _settings.DevGroups.FirstOrDefault(g => g.Name == name);
        }

        private static bool IsMember(DevGroupSetting group, string user)
        {
            return group != null && (group.Members.Contains(user) || group.Publishers.Contains(user));
        }

        private DevGroupSetting ReadableGroup(string user, string name)
        {
            var group = FindGroup(name);
            if (!IsMember(group, user))
            {
                throw new RepositoryFault(403, ErrorType.DevGroupAccess, $"User '{user}' has no access to dev group '{name}'.");
            }
            return group;
        }
    }
}
