/*
 * Drives controllers end to end against an in-process platform server over HTTP. xUnit makes a new
 * instance of this class for each test, so each test starts its own server with one domain and two
 * projects, signs in through SessionController, and builds settings from that session. Controllers
 * answer through callbacks, and Reply turns each callback into a task that gives up after 30
 * seconds. Several tests stop the server partway through so that the post itself fails. They then
 * check that the error reaches both the returned result and the handler given to
 * ControllerSettings. Every test relies on InitializeAsync having set _server, _session and
 * _settings first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.deletedlist;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.exchangelist;
using alnevan.galnelio.file;
using alnevan.galnelio.navigation;
using alnevan.galnelio.partition;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session;
using alnevan.galnelio.task;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using SaveResult = alnevan.galnelio.service.save.SaveResult;
using TaskDelegateEntry = alnevan.galnelio.hub.directive.TaskDelegateEntry;
using Stand = PlatformService;

namespace Program.Tests.galnelio
{
    /// <summary>
    /// Signed in through SessionController, controllers send their commands, saves and gets
    /// through the Authentication, Gateway and Domain services to the in-process platform
    /// stand-in on a free port of 127.0.0.1, and read the replies back through ServiceResultLoader.
    /// </summary>
    public class PlatformServiceCommandTests : IAsyncLifetime
    {
        /// <summary>
        /// Started in InitializeAsync and disposed in DisposeAsync. Some tests stop it earlier to
        /// make later posts fail.
        /// </summary>
        private WebApplication _server;
        /// <summary>
        /// Built from the signed-in session. Tests that need no handler of their own share these
        /// settings.
        /// </summary>
        private ControllerSettings _settings;
        /// <summary>
        /// Holds the sign-in session and the first domain offered. The file test also passes it to
        /// FileHelper to build a download link.
        /// </summary>
        private SessionInstance _session;
        /// <summary>
        /// Kept so that tests can check the sign-in reply itself, not only use it.
        /// </summary>
        private DataResult<SignInResult> _signIn;

        public async Task InitializeAsync()
        {
            // The store holds one domain, domain-1, with two projects labelled Site and Office, in
            // that order. The partition test expects that order.
            _server = Stand.Program.Create(new Stand.PlatformStore(("domain-1", "Domain 1", new[] { ("site", "Site"), ("office", "Office") })), 0);
            await _server.StartAsync();
            // The bound address is only known after StartAsync, so it is read from the server's
            // addresses feature. The first entry becomes the sign-in URL.
            var url = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

            // As kBuilder does: sign in with ServiceVersion 2, then work in the picked domain, whose ServiceUri the Domain service posts to.
            var request = new SignInRequest(url, Guid.Empty.ToString(), "", "ada", "secret", "en") { ServiceVersion = 2 };
            _signIn = await Reply<DataResult<SignInResult>>(h => SessionController.SignIn(request, r => h(r)));
            // The null-conditional reads keep a failed sign-in from throwing here, so the failure
            // shows up in the tests' assertions instead.
            _session = new SessionInstance(_signIn.Result?.Session, _signIn.Result?.Domains.FirstOrDefault(), null);
            // Controllers built with these settings carry the session and the picked domain into
            // every request.
            _settings = new ControllerSettings(_session);
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
        }

        /// <summary>
        /// Adapts a callback API to a task: send is given a handler that completes the task with
        /// the reply it receives.
        /// </summary>
        private static Task<T> Reply<T>(Action<Action<T>> send)
        {
            // RunContinuationsAsynchronously keeps the awaiting test from running inline on
            // whatever thread calls the handler.
            var reply = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult ignores a second reply instead of throwing.
            send(r => reply.TrySetResult(r));
            // If no reply ever comes, WaitAsync ends the wait with a TimeoutException after 30
            // seconds, so the test fails instead of hanging.
            return reply.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        [Fact]
        public async Task AfterSignInASavedRecordIsReadBackByItsNewId()
        {
            var controller = new EntityController(_settings, new ControllerState());
            var note = new Entity("Notes.Note");
            // Non-ASCII letters and an ampersand check that the text survives encoding on the way
            // out and on the way back.
            note.SetValue("Note.Title", EntityAttributeDataType.Text, "Größe & Co");
            note.SetValue("Note.Pages", EntityAttributeDataType.Integer, 12);

            // The save reply carries the stored entity set. Its single entity's key holds the id
            // the server assigned, which the get below uses.
            var saved = await Reply<SaveResult>(h => controller.SaveEntity(note, null, r => h(r)));
            var id = saved.EntitySet.Entities.Single().Key.Id;
            var read = await Reply<DataResult<Entity>>(h => controller.GetEntity("Notes.Note", id, r => h(r)));

            Assert.True(_signIn.CompletedWithoutErrors);
            Assert.Equal("ada", _signIn.Result.Session.Username);
            Assert.Equal(2, _signIn.Result.Session.ServiceVersion);
            Assert.True(saved.CompletedWithoutErrors);
            Assert.NotEqual(0, id);
            Assert.True(read.CompletedWithoutErrors);
            Assert.Equal(id, read.Result.Key.Id);
            Assert.Equal("Größe & Co", read.Result.GetValue("Note.Title"));
            // Convert.ToInt32 accepts whatever convertible type the value comes back as, so the
            // check is on the number 12, not on its runtime type.
            Assert.Equal(12, Convert.ToInt32(read.Result.GetValue("Note.Pages")));
        }

        [Fact]
        public async Task AnInstalledAppIsListedAmongTheDomainsApps()
        {
            var controller = new AppController(_settings, new ControllerState());
            var request = new InstallAppsRequest { SkipVersionChecks = true };
            request.Apps.Add(new App { Name = "Notes", Label = "Notes app" });

            // The app list is read both before and after the install. A new server has no apps, as
            // the Empty check expects.
            var before = await Reply<DataResult<List<AppInfo>>>(h => controller.GetAllDomainApps(new AppInfoRequest(), r => h(r)));
            var installed = await Reply<Result>(h => controller.InstallApps(request, r => h(r)));
            var listed = await Reply<DataResult<List<AppInfo>>>(h => controller.GetAllDomainApps(new AppInfoRequest(), r => h(r)));

            Assert.Empty(before.Result);
            Assert.True(installed.CompletedWithoutErrors);
            Assert.True(listed.CompletedWithoutErrors);
            var app = Assert.Single(listed.Result);
            Assert.Equal("Notes", app.Name);
            Assert.Equal("Notes app", app.Label);
        }

        [Fact]
        public async Task AsKBuilderConnectsItListsTheProjectsAndAppsAndAnUpgradedAppsRevisions()
        {
            // As kBuilder's project prompt, install and install-revisions steps call them, in that order.
            var root = new PartitionItem { Type = PartitionItemType.Domain | PartitionItemType.Project };
            var controller = new AppController(_settings, new ControllerState());
            var orders = new App { Name = "Orders", Label = "Orders app" };
            // Orders holds a reference to Base. Both go in one install request, with Base listed
            // first.
            orders.Apps.Add(new AppRef { Ref = "Base" });
            var install = new InstallAppsRequest { SkipVersionChecks = true };
            install.Apps.AddRange(new[] { new App { Name = "Base", Label = "Base app" }, orders });
            // The upgrade request carries Orders alone and does not set SkipVersionChecks.
            var upgrade = new InstallAppsRequest();
            upgrade.Apps.Add(orders);

            // The root carries both the Domain and the Project flags and is passed with that type.
            // The reply is expected to list the projects Site and Office in store order.
            var projects = await new PartitionController(_settings, new ControllerState()).GetPartitionItemsAsync(root, root.Type);
            // The first project's EntityId is the partition whose available apps are read below.
            var project = projects.Result.Items.First();
            var installed = await Reply<Result>(h => controller.InstallApps(install, r => h(r)));
            var available = await Reply<DataResult<List<EnabledApp>>>(h => controller.GetAvailablePartitionApps(project.EntityId, r => h(r)));
            var upgraded = await Reply<Result>(h => controller.UpgradeApps(upgrade, r => h(r)));
            var compiled = await Reply<DataResult<CompiledAppInfo>>(h => controller.GetCompiledAppDef("Orders", r => h(r)));
            var missing = await Reply<DataResult<CompiledAppInfo>>(h => controller.GetCompiledAppDef("Missing", r => h(r)));

            // The session's default domain profile must be the one domain in the store.
            Assert.Equal("domain-1", _signIn.Result.Session.DomainProfiles.First(p => p.IsDefault).Key.DomainKey);
            Assert.Equal(new[] { "Site", "Office" }, projects.Result.Items.Select(p => p.Label));
            Assert.True(installed.CompletedWithoutErrors && upgraded.CompletedWithoutErrors);
            Assert.Equal(new[] { "Base", "Orders" }, available.Result.Select(a => a.Name));
            // The install puts both apps at revision 1 and the upgrade raises Orders to 2, which
            // gives Orders#2,Base#1 with the requested app first.
            Assert.Equal("Orders#2,Base#1", compiled.Result.Revisions);
            // AppDef is XML text, and the Name attribute on its root names the compiled app.
            Assert.Equal("Orders", (string)XElement.Parse(compiled.Result.AppDef).Attribute("Name"));
            // Asking for an app that was never installed gives a result with errors.
            Assert.False(missing.CompletedWithoutErrors);
        }

        [Fact]
        public async Task AnUploadedFileIsDownloadedFromItsBinaryLink()
        {
            var request = new CreateBatchRequest();
            // The same non-ASCII text as in the entity test, sent as UTF-8 bytes, so the download
            // is decoded with the same encoding.
            request.AddFile("notes.txt", Encoding.UTF8.GetBytes("Größe & Co"));

            var batch = await new FileBatchController(_settings, new ControllerState(), null).CreateBatchAsync(request);
            // Status is read only after the uploads complete.
            await batch.Result.StartUploads();
            var file = batch.Result.AllFiles.Single();
            using var client = new HttpClient();
            // The file's Id is a GUID string. FileHelper builds the binary link from the session
            // and that GUID, and a plain HttpClient fetches it without going through any
            // controller.
            var downloaded = await client.GetByteArrayAsync(FileHelper.CreateBinaryUri(_session, Guid.Parse(file.Id)));

            Assert.Equal(FileBatchFileStatus.Uploaded, file.Status);
            Assert.Equal("Größe & Co", Encoding.UTF8.GetString(downloaded));
        }

        [Fact]
        public async Task ASavedWeatherConfigurationComesBackFromTheSaveAndFromAGet()
        {
            var controller = new WeatherConfigurationController(_settings, new ControllerState());
            var configuration = new WeatherConfiguration { PostalCode = "8001", CountryCode = "CH", IsEnabled = true };
            // Partition id 7 is the key the get below looks up.
            configuration.Key.PartitionId = 7;
            // A three-hour period checks that the schedule is stored and read back with the
            // configuration.
            configuration.Schedule.Periodicity = TimeSpan.FromHours(3);

            // Both the save reply and a separate get are checked, so a value lost on either path
            // fails the test.
            var saved = await Reply<DataResult<WeatherConfiguration>>(h => controller.SaveWeatherConfiguration(configuration, r => h(r)));
            var read = await Reply<DataResult<WeatherConfiguration>>(h => controller.GetWeatherConfiguration(7, r => h(r)));

            Assert.True(saved.CompletedWithoutErrors);
            Assert.Equal("8001", saved.Result.PostalCode);
            Assert.True(read.CompletedWithoutErrors);
            Assert.Equal("8001", read.Result.PostalCode);
            Assert.Equal("CH", read.Result.CountryCode);
            Assert.True(read.Result.IsEnabled);
            Assert.Equal(TimeSpan.FromHours(3), read.Result.Schedule.Periodicity);
        }

        [Fact]
        public async Task ASavedNotificationConfigurationComesBackFromAGetForItsEntityDefinition()
        {
            var controller = new NotificationController(_settings, new ControllerState());
            var configuration = new NotificationConfiguration { EntityDefName = "Sales.Order", TargetEntityId = 12 };
            configuration.Key.PartitionId = 7;

            var saved = await Reply<DataResult<NotificationConfiguration>>(h => controller.SaveNotificationConfiguration(configuration, null, r => h(r)));
            // The get takes the partition id and the entity definition name, the same pair set on
            // the saved configuration.
            var read = await Reply<DataResult<NotificationConfiguration>>(h => controller.GetNotificationConfiguration(7, "Sales.Order", r => h(r)));

            Assert.True(saved.CompletedWithoutErrors);
            Assert.True(read.CompletedWithoutErrors);
            Assert.Equal("Sales.Order", read.Result.EntityDefName);
            Assert.Equal(12, read.Result.TargetEntityId);
        }

        [Fact]
        public async Task AnErrorReplyOrAFailedPostReachesTheControllersErrorHandlerAndItsResult()
        {
            var handled = new List<Result>();
            // This handler records every result it is given and returns true. The test later
            // checks that both results passed through it.
            var settings = new ControllerSettings(new ServiceSettings(_session), r => { handled.Add(r); return true; });
            var controller = new SessionController(settings, new ControllerState());
            var key = new EntityKey("domain-1", 5, 1, 0, 0, null);

            // The stand-in refuses a command it does not serve in the command's own reply.
            var refused = await Reply<Result>(h => controller.PublishProfile(key, r => h(r)));
            // With the server gone, the post itself fails and the whole service result is wrapped.
            await _server.StopAsync();
            var failed = await Reply<Result>(h => controller.PublishProfile(key, r => h(r)));

            Assert.False(refused.CompletedWithoutErrors);
            Assert.NotEmpty(refused.Errors);
            Assert.False(failed.CompletedWithoutErrors);
            Assert.NotEmpty(failed.Errors);
            // Contains compares with Result's equality, so the handler must have seen the same
            // results that the callbacks delivered.
            Assert.Contains(refused, handled);
            Assert.Contains(failed, handled);
        }

        [Fact]
        public async Task AReassignTheStandInRefusesStillReachesTheHandler()
        {
            // The handler only returns true. The test checks that the refused reassign still
            // completes its callback with errors, instead of waiting out the 30 seconds.
            var settings = new ControllerSettings(new ServiceSettings(_session), r => true);
            var controller = new TaskController(settings, new ControllerState());

            var reassigned = await Reply<DataResult<TaskDelegateEntry>>(h => controller.ReassignTask(7, 9, false, "Please take over", r => h(r)));

            Assert.False(reassigned.CompletedWithoutErrors);
        }

        [Fact]
        public async Task AnExchangeListErrorStillReachesTheHandler()
        {
            var controller = new ExchangeListController(new ControllerSettings(new ServiceSettings(_session), r => true), new ControllerState());

            // Stopping the server first makes the post fail, so GetExchangeViews has to report the
            // failure through its result.
            await _server.StopAsync();
            var views = await Reply<DataResult<List<FileItem>>>(h => controller.GetExchangeViews(5, r => h(r)));

            Assert.False(views.CompletedWithoutErrors);
        }

        [Fact]
        public async Task ADeletedListErrorStillReachesTheHandler()
        {
            var controller = new DeletedListController(new ControllerSettings(new ServiceSettings(_session), r => true), new ControllerState());

            // The same failure path as the exchange list test, here for the deleted-list views.
            await _server.StopAsync();
            var items = await Reply<DataResult<List<FileItem>>>(h => controller.GetDeletedListItemViews(5, r => h(r)));

            Assert.False(items.CompletedWithoutErrors);
        }

        [Fact]
        public async Task ANavigationReplyWithoutItsResultOrWithAnErrorStillReachesTheHandler()
        {
            var controller = new NavigationController(new ControllerSettings(new ServiceSettings(_session), r => true), new ControllerState());

            // The stand-in answers these gets with an empty reply, and with an error once it is gone.
            var path = await Reply<DataResult<NavigationPathResult>>(h => controller.GetNavigationPath(new NavigationPathRequest(), r => h(r)));
            await _server.StopAsync();
            var link = await Reply<DataResult<NavigationLinkResult>>(h => controller.ResolveNavigateLink(new NavigationLinkRequest(), r => h(r)));

            // The empty reply counts as success with a null Result. The failed post after
            // StopAsync counts as an error.
            Assert.True(path.CompletedWithoutErrors);
            Assert.Null(path.Result);
            Assert.False(link.CompletedWithoutErrors);
        }

        [Fact]
        public async Task PackedUserDataOfTwoKeysIsReadBackWholeUnderItsOwnKey()
        {
            var controller = new DomainUserDataController(_settings, new ControllerState());
            // The fixed seed gives the same 3000 column names on every run.
            var random = new Random(7);
            // Packed and Base64-encoded, thousands of columns still fill more than one of the form post's escaped slices.
            XElement layout(string kind) => new XElement("Layout", new XAttribute("Kind", kind),
                Enumerable.Range(0, 3000).Select(i => new XElement("Column", new XAttribute("Name", "Größe " + random.Next()))));
            // Both layouts draw from one generator, so their names differ. Data returned under the
            // wrong key would fail the DeepEquals.
            var grid = layout("grid");
            var filters = layout("filters");

            var savedGrid = await Reply<ExecuteResult>(h => controller.Save("App1", "grid", grid, r => h(r)));
            var savedFilters = await Reply<ExecuteResult>(h => controller.Save("App1", "filters", filters, r => h(r)));
            // Only the grid key is read, after filters was saved second. The read must not return
            // that later save in place of the grid.
            var read = await Reply<DataResult<DomainUserData>>(h => controller.Get("App1", "grid", r => h(r)));

            Assert.True(savedGrid.CompletedWithoutErrors && savedFilters.CompletedWithoutErrors);
            Assert.True(read.CompletedWithoutErrors);
            // DeepEquals compares the whole tree, all 3000 columns with their non-ASCII names, so
            // a dropped or wrongly joined slice fails the test.
            Assert.True(XNode.DeepEquals(grid, read.Result.DataXml));
        }
    }
}
