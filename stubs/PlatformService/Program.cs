// Stand-in for the galnelio platform service that 001's CommandController calls through the Domain,
// Gateway and Authentication services: a server on 127.0.0.1 (port from appsettings.json,
// "PlatformService:Port") that reads the posted RequestXml as the client wraps it, keeps what the
// commands save, per domain, in memory, and answers from it (PlatformStore). Sign-in is not served.
using System;
using System.Diagnostics;
using System.Linq;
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
            var app = Create(new PlatformStore(), port);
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
                var content = store.Handle(route.Service, domainKey, Wire.Unwrap(requestXml), out var hasErrors);
                return Results.Text(Wire.WrapResponse(content, hasErrors, watch.ElapsedMilliseconds), "text/xml");
            });

            return app;
        }
    }
}
