/*
 * Async HTTP client for the repository service's repo controller. Every public call builds a fresh
 * HttpClient through createClient, which sets the base address, Basic credentials, the JSON Accept
 * header and the gzip Accept-Encoding header. GET calls then use a relative path with a query
 * string from createAction, while the other calls post a JSON body or empty content. Each response
 * goes through check before its body is read, so a failure status becomes AuthenticationException
 * or AppRepositoryException instead of reaching result deserialization. getResponseBody yields the
 * body text, inflating gzip itself, and Json.NET maps it onto the Model types.
 */
using AppRepository.Client.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using AppRepository.Common;

namespace AppRepository.Client
{
    public class WebServiceClient : IServiceClient
    {
        /// <summary>
        /// Set only by the constructor and encoded into the Basic Authorization header of every
        /// client that createClient builds.
        /// </summary>
        private string _username;
        private string _password;

        /// <summary>
        /// TimeSpan.Zero, the default, leaves each HttpClient with its own built-in timeout; any
        /// other value is copied onto every client created after it is set.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// Controller becomes the last path segment of the base address, and the other constants
        /// are relative action paths resolved beneath it, so GetDevGroups is requested as the
        /// service URL followed by /repo/GetDevGroups.
        /// </summary>
        private static class RepoActions
        {
            public const string Controller = "repo";
            public const string FindCommonAncestor = "FindCommonAncestor";
            public const string GetDefinitions = "GetDefinitions";
            public const string GetDefinition = "GetDefinition";
            public const string GetDevGroupDefinitions = "GetDevGroupDefinitions";
            public const string GetDevGroupApps = "GetDevGroupApps";
            public const string GetDevGroup = "GetDevGroup";
            public const string GetDevGroups = "GetDevGroups";
            public const string GetAppRevisions = "GetAppRevisions";
            public const string GetAllAppRevisions = "GetAllAppRevisions";
            public const string GetUserEnvironments = "GetUserEnvironments";
            public const string GetActiveProjects = "GetActiveProjects";
            public const string CanProvideWorkItemDetails = "CanProvideWorkItemDetails";
            public const string Publish = "Publish";
            public const string Unpublish = "Unpublish";
            public const string GetActivePublishRequests = "GetActivePublishRequests";
            public const string CreatePublishRequest = "CreatePublishRequest";
            public const string UpdatePublishRequest = "UpdatePublishRequest";
            public const string AbandonPublishRequest = "AbandonPublishRequest";
        }

        /// <summary>
        /// Targets DefaultServiceUrl with the given credentials.
        /// </summary>
        public WebServiceClient(string username, string password)
            : this(WebServiceClient.DefaultServiceUrl, username, password)
        {
        }
        /// <summary>
        /// serviceUrl is used as a plain string prefix: createClient appends /repo/ to it, so a
        /// trailing slash here yields a doubled slash in the base address.
        /// </summary>
        public WebServiceClient(string serviceUrl, string username, string password)
        {
            _serviceUrl = serviceUrl;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Sends all four arguments as query values. For appname A, devgroupname D, revision 5 and
        /// targetdevgroupname T, the path after FindCommonAncestor? carries appname=A,
        /// devgroupname=D, revision=5 and targetdevgroupname=T. A null name is dropped from the
        /// query rather than sent empty, because createAction keeps only string and long values.
        /// </summary>
        public async Task<AppRevision> FindCommonAncestor(string appname, string devgroupname, long revision, string targetdevgroupname)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.FindCommonAncestor, new { appname, devgroupname, revision, targetdevgroupname });
            var response = await client.GetAsync(action);
            check(response);
            return JsonConvert.DeserializeObject<AppRevision>(await getResponseBody(response));
        }
        /// <summary>
        /// With no parameters the action constant itself is the relative URI, so createAction is
        /// not needed.
        /// </summary>
        public async Task<GetDefinitions> GetDefinitions()
        {
            var response = await createClient(RepoActions.Controller).GetAsync(RepoActions.GetDefinitions);
            check(response);
            return JsonConvert.DeserializeObject<GetDefinitions>(await getResponseBody(response));
        }

        /// <summary>
        /// Without a revision the query carries only appname and devgroup; the overload below adds
        /// revision to the same action.
        /// </summary>
        public async Task<GetDefinition> GetDefinition(string appname, string devgroup)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetDefinition, new { appname, devgroup });
            var response = await client.GetAsync(action);
            check(response);
            return JsonConvert.DeserializeObject<GetDefinition>(await getResponseBody(response));
        }
        public async Task<GetDefinition> GetDefinition(string appname, string devgroup, long revision)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetDefinition, new { appname, devgroup, revision });
            var response = await client.GetAsync(action);
            check(response);
            return JsonConvert.DeserializeObject<GetDefinition>(await getResponseBody(response));
        }

        /// <summary>
        /// Items come back as GetDefinition, which includes Content and AppRevisionId, whereas
        /// GetDevGroupApps below returns Definition items with publish and modification metadata
        /// instead.
        /// </summary>
        public async Task<List<GetDefinition>> GetDevGroupDefinitions(string devgroup)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetDevGroupDefinitions, new { devgroup });
            var response = await client.GetAsync(action);
            check(response);

            return JsonConvert.DeserializeObject<List<GetDefinition>>(await getResponseBody(response));
        }
        public async Task<List<Definition>> GetDevGroupApps(string devgroup)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetDevGroupApps, new { devgroup });
            var response = await client.GetAsync(action);
            check(response);

            return JsonConvert.DeserializeObject<List<Definition>>(await getResponseBody(response));
        }

        public async Task<GetDevGroup> GetDevGroup(string devGroup)
        {
            var client = createClient(RepoActions.Controller);
            // The anonymous property name is the query key, so this request sends devGroup= with a
            // capital G, unlike the lowercase devgroup used by the calls above.
            var action = createAction(RepoActions.GetDevGroup, new { devGroup });
            var response = await client.GetAsync(action);
            check(response);

            return JsonConvert.DeserializeObject<GetDevGroup>(await getResponseBody(response));
        }

        public async Task<GetDevGroups> GetDevGroups()
        {
            var response = await createClient(RepoActions.Controller).GetAsync(RepoActions.GetDevGroups);
            check(response);

            return JsonConvert.DeserializeObject<GetDevGroups>(await getResponseBody(response));
        }

        public async Task<GetUserEnvironments> GetUserEnvironments()
        {
            var response = await createClient(RepoActions.Controller).GetAsync(RepoActions.GetUserEnvironments);
            check(response);
            return JsonConvert.DeserializeObject<GetUserEnvironments>(await getResponseBody(response));
        }

        public async Task<bool> CanProvideWorkItemDetails()
        {
            var response = await createClient(RepoActions.Controller).GetAsync(RepoActions.CanProvideWorkItemDetails);
            check(response);
            // The raw body is compared with JsonConvert.True, the text true; any other body,
            // including True or a quoted or padded value, yields false rather than an error.
            return (await getResponseBody(response)) == JsonConvert.True;
        }


        public async Task<List<AppRevision>> GetAppRevisions(string appname, string devgroup)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetAppRevisions, new { appname, devgroup });
            var response = await client.GetAsync(action);
            check(response);

            return JsonConvert.DeserializeObject<List<AppRevision>>(await getResponseBody(response));
        }
        public async Task<List<AppRevision>> GetAllAppRevisions()
        {
            var client = createClient(RepoActions.Controller);
            // With no query object createAction returns the action name unchanged.
            var action = createAction(RepoActions.GetAllAppRevisions);
            var response = await client.GetAsync(action);
            check(response);
            return JsonConvert.DeserializeObject<List<AppRevision>>(await getResponseBody(response));
        }

        public async Task<GetProjects> GetActiveProjects()
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetActiveProjects);
            var response = await client.GetAsync(action);
            check(response);
            return JsonConvert.DeserializeObject<GetProjects>(await getResponseBody(response));
        }

        /// <summary>
        /// Does nothing on a success status and leaves the body unread. Otherwise the checks run in
        /// order: 401 Unauthorized becomes AuthenticationException before the reason phrase is
        /// examined. The reason phrase AppRepositoryError marks a body holding a JSON list of
        /// errors. Any other failure becomes one General error carrying only the reason phrase.
        /// </summary>
        private void check(HttpResponseMessage result)
        {
            if (!result.IsSuccessStatusCode)
            {
                if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    throw new AuthenticationException(result.ReasonPhrase);
                }
                if (result.ReasonPhrase == "AppRepositoryError")
                {
                    // Blocks on .Result to read the body synchronously, since check is not async.
                    // A body of JSON null leaves Errors null, and the exception's Message then
                    // falls back to the base Exception text.
                    throw new AppRepositoryException(JsonConvert.DeserializeObject<List<AppRepositoryError>>(
                        getResponseBody(result).Result)); 
                }
                throw new AppRepositoryException(new AppRepositoryError(ErrorType.General, result.ReasonPhrase));
            }
        }
        /// <summary>
        /// Base service address used by the two-argument constructor.
        /// </summary>
        const string DefaultServiceUrl = "https://appdev.example";
        private string _serviceUrl;

        public Task<IEnumerable<string>> GetEnvironments()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body is built with the caller's devgroup, comment and optional project id, then
        /// posted as JSON to the Publish action. A null apps list makes AddRange throw
        /// ArgumentNullException before any request is sent.
        /// </summary>
        public async Task<List<PublishedApp>> Publish(string devgroup, string comment, long? projectId, List<PublishApp> apps)
        {
            var client = createClient(RepoActions.Controller);
            var body = new Publish()
            {
                DevGroupName = devgroup,
                Comment = comment,
                ProjectId = projectId,
            };
            body.Apps.AddRange(apps);
            var response = await client.PostAsJsonAsync(RepoActions.Publish, body);

            check(response);
            return JsonConvert.DeserializeObject<List<PublishedApp>>(await getResponseBody(response));
        }

        public async Task<string> Unpublish(string devgroup, string appname)
        {
            var client = createClient(RepoActions.Controller);
            var body = new Unpublish()
            {
                AppName = appname,
                DevGroupName = devgroup,
            };
            var response = await client.PostAsJsonAsync(RepoActions.Unpublish, body);

            check(response);
            // The body is returned as raw text without JSON deserialization, so any JSON quoting
            // the service adds stays in the string.
            return await getResponseBody(response);
        }

        /// <summary>
        /// Both group names travel in the query string and the POST carries empty string content; a
        /// null group name is left out of the query by createAction.
        /// </summary>
        public async Task<List<PublishRequest>> GetActivePublishRequests(string sourceDevGroupName, string targetDevGroupName)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.GetActivePublishRequests, new { sourceDevGroupName, targetDevGroupName });
            var response = await client.PostAsync(action, new StringContent(""));
            check(response);

            return JsonConvert.DeserializeObject<List<PublishRequest>>(await getResponseBody(response));
        }

        public async Task<PublishRequest> CreatePublishRequest(string sourceDevGroupName, string targetDevGroupName, string title, string description, long projectId, List<PublishApp> publishApps, List<string> optionalReviewers, List<string> requiredReviewers)
        {
            var client = createClient(RepoActions.Controller);
            // The initializer assigns the caller's lists directly, replacing the empty lists from
            // the constructor, so the request holds the caller's list references, including null
            // ones.
            var data = new CreatePublishRequest()
            {
                SourceDevGroupName = sourceDevGroupName,
                TargetDevGroupName = targetDevGroupName,
                Title = title,
                Description = description,
                ProjectId = projectId,
                OptionalReviewers = optionalReviewers,
                RequiredReviewers = requiredReviewers,
                Apps = publishApps
            };
            var response = await client.PostAsJsonAsync(RepoActions.CreatePublishRequest, data);
            check(response);
            return JsonConvert.DeserializeObject<PublishRequest>(await getResponseBody(response));
        }

        public async Task<PublishRequest> UpdatePublishRequest(long publishRequestId, PublishApp publishApp)
        {
            var client = createClient(RepoActions.Controller);
            var action = createAction(RepoActions.UpdatePublishRequest, new { publishRequestId });
            var data = new UpdatePublishRequest()
            {
                PublishRequestId = publishRequestId,
                App = publishApp,
            };
            // The request id travels inside the JSON body together with the app, and the post goes
            // to the plain UpdatePublishRequest action.
            var response = await client.PostAsJsonAsync(RepoActions.UpdatePublishRequest, data);
            check(response);
            return JsonConvert.DeserializeObject<PublishRequest>(await getResponseBody(response));
        }

        /// <summary>
        /// Sends the id as a query value with empty content and reads no result; completing without
        /// an exception means check saw a success status.
        /// </summary>
        public async  Task AbandonPublishRequest(long publishRequestId)
        {
            var client = createClient(RepoActions.Controller);
            string action = createAction(RepoActions.AbandonPublishRequest, new { publishRequestId = publishRequestId });
            var response = await client.PostAsync(action, new StringContent(""));
            check(response);
        }

        #region Helper functions

        /// <summary>
        /// Builds a new HttpClient on every call, carrying all the request defaults; the controller
        /// parameter defaults to repo, which every caller passes anyway.
        /// </summary>
        private HttpClient createClient(string controller = RepoActions.Controller)
        {
            var client = new HttpClient();
            if (Timeout != TimeSpan.Zero)
            {
                client.Timeout = Timeout;
            }
            // The trailing slash matters. Relative URI resolution replaces the last segment of a
            // base address that lacks one, so GetDefinitions resolved against a base ending in
            // /repo would land beside repo and drop the controller.
            client.BaseAddress = new Uri(_serviceUrl + "/" + controller + "/");
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header

            // Basic credentials are the ASCII bytes of username:password in Base64; for user u and
            // password p the header value is Basic dTpw. ASCII encoding turns characters outside
            // its range into question marks before encoding.
            byte[] authbytes = System.Text.Encoding.ASCII.GetBytes(_username + ":" + _password);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(authbytes));

            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Only gzip is advertised. The handler here has no automatic decompression set, so
            // compressed bodies arrive as they are and getResponseBody inflates them.
            client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
            return client;


        }
        /// <summary>
        /// Builds a relative action path from a query object by reflection over its public instance
        /// properties. Only values whose runtime type is string or long are written; null values,
        /// ints, bools and other types are skipped without error, and if nothing qualifies no
        /// question mark is added. The first kept value is prefixed with ?, later ones with &amp;,
        /// and each is written as name=value with the value inserted as it is. For example, new {
        /// publishRequestId = 7L } gives AbandonPublishRequest?publishRequestId=7.
        /// </summary>
        private string createAction(string actionName, object queryValues = null)
        {
            if (queryValues == null)
            {
                return actionName;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(actionName);
            bool first = true;
            foreach (var queryValue in queryValues.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var val = queryValue.GetValue(queryValues, null);
                if (val is string || val is long)
                {
                    if (first)
                    {
                        sb.Append("?");
                        first = false;
                    }
                    else
                    {
                        sb.Append("&");
                    }
                    sb.Append(string.Format("{0}={1}", queryValue.Name, val));
                }
            }
            return sb.ToString();
        }

        public class QueryValue
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        private async Task<string> getResponseBody(HttpResponseMessage response)
        {
            // Decompression is chosen by the Content-Encoding header alone. A body without gzip
            // listed is read by ReadAsStringAsync, which takes its encoding from the content
            // headers.
            if (response.Content.Headers.ContentEncoding.Any(o => o == "gzip"))
            {
                using (Stream s = await response.Content.ReadAsStreamAsync())
                {
                    using (GZipStream decompressed = new GZipStream(s, CompressionMode.Decompress))
                    {
                        //use the correct encoding
                        Encoding enc = Encoding.UTF8;

                        // Only the charset value utf-16 switches to Encoding.Unicode, the
                        // little-endian UTF-16 encoding; every other charset value is decoded as
                        // UTF-8. A byte order mark at the start can still change the encoding,
                        // since StreamReader detects one by default.
                        if (response.Content.Headers.ContentType.CharSet == "utf-16")
                        {
                            enc = Encoding.Unicode;
                        }

                        //read the decompressed data using a stream reader to obtain the string
                        using (StreamReader reader = new StreamReader(decompressed, enc))
                        {
                            return await reader.ReadToEndAsync();
                        }
                    }
                }
            }
            return await response.Content.ReadAsStringAsync();
        }


        #endregion
    }
}
