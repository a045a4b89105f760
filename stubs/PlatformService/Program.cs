// Stand-in for the galnelio platform service that 001's CommandController calls through the Domain,
// Gateway and Authentication services: a server on 127.0.0.1 (port from appsettings.json,
// "PlatformService:Port", its domains and their projects "PlatformService:Domains") that reads the
// posted RequestXml as the client wraps it, keeps what the commands and saves send, per domain, in
// memory, and answers from it (PlatformStore, EntityStore); /domainresource keeps uploaded files
// (ResourceStore).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace PlatformService
{
    public static class Program
    {
        /// <summary>The routes of the three services, in the legacy (version 1) and current forms.</summary>
        private static readonly (string Suffix, string Service)[] Routes =
        {
            ("DomainRestService.svc/exec", "domain"),
            ("domain/execute", "domain"),
            ("GatewayRestService.svc/exec", "gateway"),
            ("gateway/execute", "gateway"),
            ("AuthenticationRestService.svc/exec", "authentication"),
            ("authentication/execute", "authentication")
        };

        public static void Main(string[] args)
        {
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: false)
                .AddCommandLine(args)
                .Build();
            var port = configuration.GetValue<int>("PlatformService:Port");
            var domains = configuration.GetSection("PlatformService:Domains").GetChildren()
                .Select(d => (d["Key"], d["Label"] ?? d["Key"], d.GetSection("Projects").GetChildren().Select(p => (p["Name"], p["Label"] ?? p["Name"])).ToArray())).ToArray();
            var app = Create(new PlatformStore(domains), port);
            Console.WriteLine($"Platform service stand-in listening on http://127.0.0.1:{port}/");
            app.Run();
        }

        /// <summary>
        /// Builds the server on 127.0.0.1 at the port (0 picks a free one); the caller starts it.
        /// </summary>
        public static WebApplication Create(PlatformStore store, int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            var app = builder.Build();
            var resources = new ResourceStore();

            app.MapPost("/domainresource/StartBatchSession", async (HttpContext context) =>
            {
                var files = XElement.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
                return Results.Text(resources.StartBatch(context.Request.Query["domainKey"], files).ToString(), "text/xml");
            });
            app.MapPost("/domainresource/UploadFile", async (HttpContext context) =>
            {
                var query = context.Request.Query;
                var bytes = new MemoryStream();
                await context.Request.Body.CopyToAsync(bytes);
                resources.Upload(query["batchId"], query["fileName"], query["fileId"], bytes.ToArray(),
                    query["isChunked"] == "true" && !string.Equals(query["isFirstChunk"], "true", StringComparison.OrdinalIgnoreCase));
                return Results.Ok();
            });
            foreach (var download in new[] { "/domainresource/File", "/domainresource/Download" })
            {
                app.MapGet(download, (string p) =>
                {
                    var bytes = resources.Download(p ?? "");
                    return bytes == null ? Results.NotFound() : Results.Bytes(bytes, "application/octet-stream");
                });
            }

            app.MapPost("/{**path}", async (HttpContext context, string path) =>
            {
                var route = Routes.FirstOrDefault(r => (path ?? "").EndsWith(r.Suffix, StringComparison.OrdinalIgnoreCase));
                if (route.Service == null)
                {
                    return Results.NotFound();
                }

                var form = await context.Request.ReadFormAsync();
                var requestXml = form["RequestXml"].ToString();
                if (string.IsNullOrEmpty(requestXml))
                {
                    return Results.BadRequest("RequestXml is missing.");
                }

                // Version 1 posts the domain key in the form, the current services in the query.
                var domainKey = form["DomainKey"].FirstOrDefault() ?? context.Request.Query["domainKey"].FirstOrDefault() ?? "";
                var watch = Stopwatch.StartNew();
                var address = $"{context.Request.Scheme}://{context.Request.Host}";
                var content = store.Handle(domainKey, address, Wire.Unwrap(requestXml));
                return Results.Text(Wire.WrapResponse(content, false, watch.ElapsedMilliseconds), "text/xml");
            });

            return app;
        }
    }
}
