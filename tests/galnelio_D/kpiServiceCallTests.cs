using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.diagnostics;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.account;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace Program.Tests.galnelio_D
{
    /// <summary>
    /// Runs the kpi account clients against a small server on a free port of 127.0.0.1 that keeps
    /// what each request carried and answers with what the test sets.
    /// </summary>
    public class kpiServiceCallTests : IAsyncLifetime
    {
        private WebApplication _server;
        private kpiClientContext _context;
        private readonly List<(string Method, string PathAndQuery, string Authorization, string ContentType, string Body)> _requests = new();
        private int _status = 200;
        private string _reply = "true";

        public async Task InitializeAsync()
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            _server = builder.Build();
            _server.Run(async http =>
            {
                var body = await new StreamReader(http.Request.Body).ReadToEndAsync();
                _requests.Add((http.Request.Method, http.Request.Path + http.Request.QueryString, http.Request.Headers.Authorization, http.Request.ContentType, body));
                http.Response.StatusCode = _status;
                await http.Response.WriteAsync(_reply);
            });
            await _server.StartAsync();
            _context = kpiClientContext.Create();
            _context.ServiceUrl = _server.Urls.First();
            _context.SessionToken = "tok-1";
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
        }

        [Fact]
        public async Task APostSendsItsDataAsJsonWithTheSessionAndReadsTheReply()
        {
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
            _status = 500;
            _reply = "gateway down";

            var error = await Assert.ThrowsAsync<kpiException>(() => new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 9 }));

            Assert.Equal("500", error.Info.errorCode);
            Assert.Equal("gateway down", error.Info.message);
        }

        [Fact]
        public async Task EnabledDiagnosticsAreAskedForInTheQuery()
        {
            _context.ServerDiagnosticsOptions = new ServerDiagnosticsOptions { Enabled = true, VariableNameFilter = "Total Amount" };

            await new kpiAccountClient(_context).Notification().MarkAsRead(new List<long> { 1 });

            Assert.Equal("/host/account/notification/markasread?Diagnostics.Enabled=true&Diagnostics.VariableNameFilter=Total%20Amount", Assert.Single(_requests).PathAndQuery);
        }
    }
}
