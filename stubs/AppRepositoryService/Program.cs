// Stand-in for the app repository web service that 009's WebServiceClient calls: an in-memory
// server on 127.0.0.1 (port from appsettings.json, "AppRepository:Port"), only the routes the client
// calls, with its conventions: Basic authentication (401 when it fails), gzip when asked for, JSON
// bodies, and failures answered with the reason phrase "AppRepositoryError" and a JSON error list.
using System;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using AppRepository.Client.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace AppRepositoryService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: false)
                .AddCommandLine(args)
                .Build();
            var settings = configuration.GetSection("AppRepository").Get<RepositorySettings>();
            var app = Create(new RepositoryStore(settings), settings.Port);
            Console.WriteLine($"App repository stand-in listening on http://127.0.0.1:{settings.Port}/repo/");
            app.Run();
        }

        /// <summary>
        /// Builds the server on 127.0.0.1 at the port (0 picks a free one); the caller starts it.
        /// </summary>
        public static WebApplication Create(RepositoryStore store, int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Services.AddResponseCompression(o => o.Providers.Add<GzipCompressionProvider>());
            var app = builder.Build();
            app.UseResponseCompression();

            MapGet(app, store, "FindCommonAncestor", (user, q) => store.FindCommonAncestor(user, q["appname"], q["devgroupname"], long.Parse(q["revision"]), q["targetdevgroupname"]));
            MapGet(app, store, "GetDefinitions", (user, q) => store.GetDefinitions(user));
            MapGet(app, store, "GetDefinition", (user, q) => store.GetDefinition(user, q["appname"], q["devgroup"], q.ContainsKey("revision") ? long.Parse(q["revision"]) : null));
            MapGet(app, store, "GetDevGroupDefinitions", (user, q) => store.GetDevGroupDefinitions(user, q["devgroup"]));
            MapGet(app, store, "GetDevGroupApps", (user, q) => store.GetDevGroupApps(user, q["devgroup"]));
            MapGet(app, store, "GetDevGroup", (user, q) => store.GetDevGroup(user, q["devGroup"]));
            MapGet(app, store, "GetDevGroups", (user, q) => store.GetDevGroups(user));
            MapGet(app, store, "GetAppRevisions", (user, q) => store.GetAppRevisions(user, q["appname"], q["devgroup"]));
            MapGet(app, store, "GetAllAppRevisions", (user, q) => store.GetAllAppRevisions(user));
            MapGet(app, store, "GetUserEnvironments", (user, q) =>
            {
                var environments = new GetUserEnvironments();
                environments.UserEnvironments.AddRange(store.Settings.Environments.Select(e => new GetUserEnvironment { Name = e }));
                return environments;
            });
            MapGet(app, store, "GetActiveProjects", (user, q) =>
            {
                var projects = new GetProjects();
                projects.Projects.AddRange(store.GetActiveProjects());
                return projects;
            });
            MapGet(app, store, "CanProvideWorkItemDetails", (user, q) => store.Settings.CanProvideWorkItemDetails);

            MapPost<Publish>(app, store, "Publish", (user, q, body) => store.Publish(user, body));
            MapPost<Unpublish>(app, store, "Unpublish", (user, q, body) =>
            {
                store.Unpublish(user, body);
                return true;
            });
            MapPost<object>(app, store, "GetActivePublishRequests", (user, q, body) => store.GetActivePublishRequests(user, q["sourceDevGroupName"], q["targetDevGroupName"]));
            MapPost<CreatePublishRequest>(app, store, "CreatePublishRequest", (user, q, body) => store.CreatePublishRequest(user, body));
            MapPost<UpdatePublishRequest>(app, store, "UpdatePublishRequest", (user, q, body) => store.UpdatePublishRequest(user, body));
            MapPost<object>(app, store, "AbandonPublishRequest", (user, q, body) =>
            {
                store.AbandonPublishRequest(user, long.Parse(q["publishRequestId"]));
                return true;
            });
            return app;
        }

        private static void MapGet(WebApplication app, RepositoryStore store, string action, Func<string, IQueryCollection, object> handle)
        {
            app.MapGet("/repo/" + action, context => Answer(context, store, async user => handle(user, context.Request.Query)));
        }

        private static void MapPost<T>(WebApplication app, RepositoryStore store, string action, Func<string, IQueryCollection, T, object> handle)
        {
            app.MapPost("/repo/" + action, context => Answer(context, store, async user =>
            {
                var text = await new System.IO.StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
                return handle(user, context.Request.Query, JsonConvert.DeserializeObject<T>(text));
            }));
        }

        private static async Task Answer(HttpContext context, RepositoryStore store, Func<string, Task<object>> handle)
        {
            var user = Authenticate(context.Request, store);
            if (user == null)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                context.Response.Headers.WWWAuthenticate = "Basic realm=\"AppRepository\"";
                return;
            }
            object result;
            try
            {
                result = await handle(user);
            }
            catch (RepositoryFault fault)
            {
                context.Response.StatusCode = fault.StatusCode;
                context.Features.Get<IHttpResponseFeature>().ReasonPhrase = "AppRepositoryError";
                await WriteJson(context, fault.Errors);
                return;
            }
            await WriteJson(context, result);
        }

        private static string Authenticate(HttpRequest request, RepositoryStore store)
        {
            if (!AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var header) || header.Scheme != "Basic" || header.Parameter == null)
            {
                return null;
            }
            string pair;
            try
            {
                pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Parameter));
            }
            catch (FormatException)
            {
                return null;
            }
            var colon = pair.IndexOf(':');
            return colon < 0 ? null : store.Authenticate(pair.Substring(0, colon), pair.Substring(colon + 1));
        }

        private static Task WriteJson(HttpContext context, object value)
        {
            context.Response.ContentType = "application/json; charset=utf-8";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(value), Encoding.UTF8);
        }
    }
}
