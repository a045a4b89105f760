/*
 * Each test starts its own server through InitializeAsync and points a fresh client context at it
 * with session token tok-1. It may then change the reply fields, calls one client or controller
 * method, and asserts on the recorded requests. The handler reads _status, _reply and _replyType
 * when each request arrives, so a test must set them before its call. The handler also appends to
 * _requests, which Assert.Single then checks for exactly one call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.controller;
using alnevan.galnelio.diagnostics;
using alnevan.galnelio.domain;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.account;
using alnevan.galnelio.kpi.account.projects;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.kpi.domain.navigation;
using alnevan.galnelio.onboarding;
using alnevan.galnelio.session;
using alnevan.galnelio.task;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.galnelio
{
    /// <summary>
    /// Runs the kpi account clients, and the controllers and services that post to the session's
    /// service address, against a small server on a free port of 127.0.0.1 that keeps what each
    /// request carried and answers with what the test sets.
    /// </summary>
    public class kpiServiceCallTests : IAsyncLifetime
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own server and
        /// port.
        /// </summary>
        private WebApplication _server;
        private kpiClientContext _context;
        /// <summary>
        /// One entry per request, in arrival order. PathAndQuery is the raw request target, so
        /// percent escapes stay as the client sent them. Headers keeps every header, with multiple
        /// values joined by StringValues.ToString.
        /// </summary>
        private readonly List<(string Method, string PathAndQuery, string Authorization, string ContentType, string Body, Dictionary<string, string> Headers)> _requests = new();
        /// <summary>
        /// Status, body and content type for every reply; _replyType stays null unless a test sets
        /// it.
        /// </summary>
        private int _status = 200;
        private string _reply = "true";
        private string _replyType;

        public async Task InitializeAsync()
        {
            var builder = WebApplication.CreateBuilder();
            // Port 0 lets the system pick a free port, and the bound address is read from Urls
            // only after StartAsync.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            _server = builder.Build();
            _server.Run(async http =>
            {
                // The whole body is read as text, so the binary upload test can compare its four
                // bytes with the string "%PDF".
                var body = await new StreamReader(http.Request.Body).ReadToEndAsync();
                // RawTarget is used instead of Path, which would decode escapes the tests check,
                // such as %40 and %23.
                _requests.Add((http.Request.Method, http.Features.Get<IHttpRequestFeature>().RawTarget, http.Request.Headers.Authorization, http.Request.ContentType, body,
                    http.Request.Headers.ToDictionary(h => h.Key, h => h.Value.ToString())));
                http.Response.StatusCode = _status;
                http.Response.ContentType = _replyType;
                await http.Response.WriteAsync(_reply);
            });
            await _server.StartAsync();
            // Every client built on _context posts to this server; the token set here is expected
            // back as the Authorization value "Session tok-1".
            _context = kpiClientContext.Create();
            _context.ServiceUrl = _server.Urls.First();
            _context.SessionToken = "tok-1";
        }

        public async Task DisposeAsync()
        {
            // Disposing stops the server and frees its port after each test.
            await _server.DisposeAsync();
        }

        [Fact]
        public async Task APostSendsItsDataAsJsonWithTheSessionAndReadsTheReply()
        {
            // The ids are posted as the JSON array [4,5], and the default reply "true" is read
            // back as the boolean result.
            bool read = await new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 4, 5 });

            Assert.True(read);
            var request = Assert.Single(_requests);
            Assert.Equal("POST", request.Method);
            Assert.Equal("/host/account/notification/markasread", request.PathAndQuery);
            Assert.Equal("Session tok-1", request.Authorization);
            Assert.StartsWith("application/json", request.ContentType);
            Assert.Equal("[4,5]", request.Body);
        }

        [Fact]
        public async Task AnErrorReplyIsThrownAsAkpiExceptionWithTheServiceErrorAndStatus()
        {
            // A 404 with a JSON error body: the exception keeps the status, the errorCode, and a
            // message built as errorCode:message, here "E42:No such notification".
            _status = 404;
            _reply = "{\"errorCode\":\"E42\",\"message\":\"No such notification\"}";

            var error = await Assert.ThrowsAsync<kpiException>(() => new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 9 }));

            Assert.Equal(System.Net.HttpStatusCode.NotFound, error.StatusCode);
            Assert.Equal("E42", error.Info.errorCode);
            Assert.Equal("E42:No such notification", error.Message);
        }

        [Fact]
        public async Task AnErrorReplyThatIsNotJsonCarriesTheStatusCodeAndTheText()
        {
            // When the error body is not JSON, errorCode falls back to the status as text, "500"
            // here, and message to the raw body.
            _status = 500;
            _reply = "gateway down";

            var error = await Assert.ThrowsAsync<kpiException>(() => new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 9 }));

            Assert.Equal("500", error.Info.errorCode);
            Assert.Equal("gateway down", error.Info.message);
        }

        [Fact]
        public async Task EnabledDiagnosticsAreAskedForInTheQuery()
        {
            // With diagnostics enabled, both options are appended to the query; the space in
            // "Total Amount" is sent as %20, not +.
            _context.ServerDiagnosticsOptions = new ServerDiagnosticsOptions { Enabled = true, VariableNameFilter = "Total Amount" };

            await new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 1 });

            Assert.Equal("/host/account/notification/markasread?Diagnostics.Enabled=true&Diagnostics.VariableNameFilter=Total%20Amount", Assert.Single(_requests).PathAndQuery);
        }

        [Fact]
        public async Task APropertiedKeyIsPostedAsJsonAndThePropertiedReplyIsRead()
        {
            // The reply's Id and Label are read through the partition's accessors. The key's
            // DomainKey and Id are sent as JSON properties of the same names.
            _reply = "{\"Id\":7,\"DomainKey\":\"acme\",\"Label\":\"Site A\"}";

            var partition = await new kpiAccountClient(_context).Projects().Favorites().Add(new ProjectKey().DomainKey("acme").Id(7));

            Assert.Equal("Site A", partition.Label());
            Assert.Equal(7, partition.Id());
            var sent = JObject.Parse(Assert.Single(_requests).Body);
            Assert.Equal("acme", (string)sent["DomainKey"]);
            Assert.Equal(7, (long)sent["Id"]);
        }

        [Theory]
        [InlineData(true, "/v1/account/projects/favorites/list?includeWeather=true")]
        [InlineData(false, "/v1/account/projects/favorites/list?includeWeather=false")]
        public async Task ARouteValueNamedAfterAnEqualsSignGoesIntoTheQuery(bool includeWeather, string pathAndQuery)
        {
            // The boolean goes into the query in lower case for true and false alike, and each
            // array element becomes one partition, in order.
            _reply = "[{\"Id\":7,\"Label\":\"Site A\"},{\"Id\":8,\"Label\":\"Site B\"}]";

            var partitions = await new kpiAccountClient(_context).Projects().Favorites().List(includeWeather);

            Assert.Equal(new[] { "Site A", "Site B" }, partitions.Select(p => p.Label()));
            var request = Assert.Single(_requests);
            Assert.Equal("GET", request.Method);
            Assert.Equal(pathAndQuery, request.PathAndQuery);
        }

        [Fact]
        public async Task AFileIsPostedAsBytesToARouteWithItsValuesEncoded()
        {
            // An empty body is enough here, since only the request is checked.
            _reply = "";

            // The @ and # in the route values must be escaped as %40 and %23; a raw # would end
            // the path and start a fragment.
            await new kpiAccountClient(_context).Message().SendSignedPDF("plan#1.pdf", "ann@acme.com", new MemoryStream(new byte[] { 37, 80, 68, 70 }), default);

            var request = Assert.Single(_requests);
            Assert.Equal("/host/account/messages/email/ann%40acme.com/file/plan%231.pdf/sendSignedPDF", request.PathAndQuery);
            Assert.Equal("application/octet-stream", request.ContentType);
            Assert.Equal("%PDF", request.Body);
        }

        [Fact]
        public async Task ADomainCallCarriesTheDomainInItsRouteAndTheContextInItsHeaders()
        {
            _reply = "{}";
            _context.DomainKey = "acme";
            _context.DomainShareId = "share-1";
            // An empty profile key is still sent, as an empty header, while AppName, which this
            // test never sets, is left out.
            _context.DomainProfileKey = "";
            // ProjectId goes out as the DomainPartitionId header and PartitionId as the
            // PartitionId header, each as decimal text.
            _context.ProjectId = 12;
            _context.PartitionId = 3;

            await new kpiDomainClient(_context).Access();

            var request = Assert.Single(_requests);
            Assert.Equal("/host/domains/acme/access", request.PathAndQuery);
            Assert.Equal("share-1", request.Headers[kpiEndpoint.HeaderNames.DomainShareId]);
            Assert.Equal("", request.Headers[kpiEndpoint.HeaderNames.DomainProfileKey]);
            Assert.Equal("12", request.Headers[kpiEndpoint.HeaderNames.DomainPartitionId]);
            Assert.Equal("3", request.Headers[kpiEndpoint.HeaderNames.PartitionId]);
            Assert.False(request.Headers.ContainsKey(kpiEndpoint.HeaderNames.AppName));
        }

        [Fact]
        public async Task AnonymousLinksAskedNotToCombineAreNotCombined()
        {
            _reply = "[]";
            _context.DomainKey = "acme";

            // Ids 1 and 2 are joined by a comma, sent as %2C, and combine=false stays in the query
            // instead of being dropped.
            await new kpiNavigationClient(new kpiDomainClient(_context)).CreateAnonymousLinks(new long[] { 1, 2 }, false);

            Assert.Equal("/host/domains/acme/navigation/createAnonymousLinks?entityIds=1%2C2&combine=false", Assert.Single(_requests).PathAndQuery);
        }

        [Fact]
        public async Task UpdatingOneOutOfOfficeSettingPutsItsDomainInTheRoute()
        {
            // The acme in the route comes from the configuration's DomainProfileKey, since this
            // test never sets the context's DomainKey.
            var configuration = new OutOfOfficeConfiguration { DomainProfileKey = new DomainProfileKey("acme", 5, 6) };

            await new kpiAccountClient(_context).OutOfOffice().UpdateOutOfOfficeSettings(configuration);

            Assert.StartsWith("/inernal/domains/acme/outofofficesettings/update", Assert.Single(_requests).PathAndQuery);
        }

        [Fact]
        public async Task ATaskViewIsAskedForByItsTaskId()
        {
            _reply = "{}";

            // TaskId 41 becomes the last path segment, with no query.
            await new kpiAccountClient(_context).Task().GetTaskView(new TaskViewRequest { AlnevanPersonTaskId = 41 });

            Assert.Equal("/host/account/task/view/41", Assert.Single(_requests).PathAndQuery);
        }

        [Fact]
        public async Task AFailedMarkupListReachesTheCaller()
        {
            // Although List takes a callback for the markups, a 500 reply must still fail the
            // returned task with a kpiException.
            _status = 500;
            _reply = "markups down";
            _context.DomainKey = "acme";

            await Assert.ThrowsAsync<kpiException>(() => new kpiDomainClient(_context).Markups().List(new[] { Guid.Empty }, list => { }));
        }

        [Fact]
        public async Task ASavedInvitationTemplateIsSentInTheBody()
        {
            _reply = "{}";
            // This call goes through a controller whose SessionInstance domain has the test server
            // as its ServiceUri, and here the reply is labelled application/json.
            _replyType = "application/json";
            var session = new SessionInstance(new Session { SessionToken = "tok-1", ServiceVersion = 2 }, new Domain { Key = "acme", ServiceUri = _context.ServiceUrl }, null);

            await new InvitationTemplateController(new ControllerSettings(session), new ControllerState()).SaveInvitationTemplate(new InvitationTemplate().Name("Welcome"));

            var request = Assert.Single(_requests);
            // Only the path is fixed; the query after it and the rest of the body are left open
            // apart from the template name.
            Assert.StartsWith("/invitationTemplates/AddTemplate?", request.PathAndQuery);
            Assert.Contains("Welcome", request.Body);
        }
    }
}
