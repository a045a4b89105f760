/*
 * Runs WebServiceClient against a real, in-process repository server and checks publishing,
 * revisions, authentication, version conflicts, publish requests and common-ancestor lookup. xUnit
 * builds a new instance of the class for each test and calls InitializeAsync before it and
 * DisposeAsync after it. So every test gets its own server, with one user, dev, who may publish to
 * both dev groups, and an empty store. The tests therefore reuse app names such as Orders and
 * Tasks without seeing one another's revisions. Each test needs only the client and the URL read
 * at start-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppRepository.Client;
using AppRepository.Client.Model;
using AppRepositoryService;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Program.Tests.AppRepository
{
    /// <summary>
    /// Runs the client against the in-process app repository stand-in on a free port of 127.0.0.1.
    /// </summary>
    public class WebServiceClientTests : IAsyncLifetime
    {
        /// <summary>
        /// Created and started in InitializeAsync and disposed in DisposeAsync; since each test has
        /// its own instance, no server outlives its test.
        /// </summary>
        private WebApplication _server;
        /// <summary>
        /// Base address handed to every client; it is known only once the server has started, which
        /// is why InitializeAsync reads it after StartAsync.
        /// </summary>
        private string _url;

        public async Task InitializeAsync()
        {
            var settings = new RepositorySettings();
            settings.Users.Add(new UserSetting { Name = "dev", Password = "secret" });
            // Both groups list dev as publisher, so the tests can publish to either group and
            // create publish requests in both with the one login.
            settings.DevGroups.Add(new DevGroupSetting { Name = "alnevan_Main", Organization = "Alnevan", Publishers = { "dev" } });
            settings.DevGroups.Add(new DevGroupSetting { Name = "alnevan_Release", Organization = "Alnevan", Publishers = { "dev" } });
            _server = RepositoryServer(settings);
            await _server.StartAsync();
            // The server reports its bound address only after it starts; First() throws if it
            // reports none, which fails the test before it runs.
            _url = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
        }

        private static WebApplication RepositoryServer(RepositorySettings settings)
        {
            // Every call wraps the settings in a new RepositoryStore, so nothing published in one
            // test is visible in another.
            return AppRepositoryService.Program.Create(new RepositoryStore(settings), 0);
        }

        [Fact]
        public async Task PublishesAnAppAndReadsItBackWithItsRevisions()
        {
            var client = new WebServiceClient(_url, "dev", "secret");

            // The fourth PublishApp argument is the revision the publish builds on: 0 for a new
            // app, then the first publish's id for the second.
            var first = await client.Publish(null, "first", null, new List<PublishApp> { new PublishApp("alnevan_Main", "Orders", "<App Name=\"Orders\" />", 0, null) });
            var second = await client.Publish(null, "second", null, new List<PublishApp> { new PublishApp("alnevan_Main", "Orders", "<App Name=\"Orders\" Version=\"2\" />", first[0].RevisionId, null) });

            // Without a revision id GetDefinition gives the newest content, so it must match the
            // second publish; the next lines fetch the first by its id.
            var definition = await client.GetDefinition("Orders", "alnevan_Main");
            Assert.Equal("<App Name=\"Orders\" Version=\"2\" />", definition.Content);
            Assert.Equal(second[0].RevisionId, definition.AppRevisionId);
            Assert.Equal("<App Name=\"Orders\" />", (await client.GetDefinition("Orders", "alnevan_Main", first[0].RevisionId)).Content);
            var revisions = await client.GetAppRevisions("Orders", "alnevan_Main");
            // Both lists are sorted before comparing, so the test does not depend on the order the
            // service returns revisions in.
            Assert.Equal(new[] { first[0].RevisionId, second[0].RevisionId }, revisions.Select(r => r.Revision).OrderBy(r => r));
        }

        [Fact]
        public async Task AWrongPasswordRaisesAnAuthenticationException()
        {
            var client = new WebServiceClient(_url, "dev", "wrong");

            // The constructor does not fail on the wrong password; the error appears only when the
            // first request is sent.
            await Assert.ThrowsAsync<AuthenticationException>(() => client.GetDevGroups());
        }

        [Fact]
        public async Task ARefusedPublishReachesTheCallerWithTheErrorsTheConflictPromptReads()
        {
            var client = new WebServiceClient(_url, "dev", "secret");
            var first = await client.Publish(null, "first", null, new List<PublishApp> { new PublishApp("alnevan_Main", "Tasks", "<App />", 0, null) });

            // Publishing Tasks again on base 0, after it already has a revision, is refused as
            // stale.
            var error = await Assert.ThrowsAsync<AppRepositoryException>(() =>
                client.Publish(null, "stale", null, new List<PublishApp> { new PublishApp("alnevan_Main", "Tasks", "<App />", 0, null) }));

            var conflict = Assert.Single(error.Errors);
            // Expected is the revision the app now has and Provided the 0 that was sent; after one
            // publish giving id N the error reads (VersionConflict, alnevan_Main, Tasks, N, 0).
            Assert.Equal((ErrorType.VersionConflict, "alnevan_Main", "Tasks", first[0].RevisionId, 0L),
                (conflict.ErrorType, conflict.DevGroup, conflict.App, conflict.ExpectedRevisionId, conflict.ProvidedRevisionId));
            // Only the prefix, made of the error type and group.app, is checked, so the rest of
            // the message may change freely.
            Assert.StartsWith("VersionConflict alnevan_Main.Tasks ", error.Message);
        }

        [Fact]
        public async Task APublishRequestIsCreatedWithItsReviewersUpdatedWithNewContentsAndAbandoned()
        {
            var client = new WebServiceClient(_url, "dev", "secret");
            // This request in alnevan_Release stays active to the end, so the final empty result
            // on alnevan_Main also shows that the query is limited to the named group.
            await client.CreatePublishRequest(null, "alnevan_Release", "other", null, 0, new List<PublishApp> { new PublishApp("alnevan_Release", "Tasks", "<App />", 0, null) }, new List<string>(), new List<string>());
            var created = await client.CreatePublishRequest(null, "alnevan_Main", "Orders change", "why", 0,
                new List<PublishApp> { new PublishApp("alnevan_Main", "Orders", "<App />", 0, null) }, new List<string> { "ann" }, new List<string> { "bob" });

            // The update sends the same app with new content on base 0; its content is read back
            // below through the last app revision's SourceAppRevisionId.
            var updated = await client.UpdatePublishRequest(created.Id, new PublishApp("alnevan_Main", "Orders", "<App Version=\"2\" />", 0, null));
            await client.AbandonPublishRequest(created.Id);

            Assert.Equal(("Orders change", "why", created.Id), (created.Title, created.Description, updated.Id));
            Assert.Equal(new[] { "ann", "bob" }, created.Reviewers.Select(r => r.Username).OrderBy(n => n));
            // Last() takes the update's revision to be listed after the one the request was
            // created with.
            Assert.Equal("<App Version=\"2\" />", (await client.GetDefinition("Orders", "alnevan_Main", updated.AppRevisions.Last().SourceAppRevisionId)).Content);
            // Empty here means the abandoned request is no longer active, while the Release
            // request created above would have shown up if the group were ignored.
            Assert.Empty(await client.GetActivePublishRequests(null, "alnevan_Main"));
        }

        [Fact]
        public async Task FindCommonAncestorReturnsTheTargetGroupsRevisionTheAppWasTakenFrom()
        {
            var client = new WebServiceClient(_url, "dev", "secret");
            var release = await client.Publish(null, "release", null, new List<PublishApp> { new PublishApp("alnevan_Release", "Orders", "<App />", 0, null) });
            // The fifth argument records the Release revision this Main copy was taken from;
            // FindCommonAncestor must return exactly that revision and its group.
            var main = await client.Publish(null, "taken", null, new List<PublishApp> { new PublishApp("alnevan_Main", "Orders", "<App />", 0, release[0].RevisionId) });

            var ancestor = await client.FindCommonAncestor("Orders", "alnevan_Main", main[0].RevisionId, "alnevan_Release");

            Assert.Equal((release[0].RevisionId, "alnevan_Release"), (ancestor.Revision, ancestor.DevGroupName));
        }
    }
}
