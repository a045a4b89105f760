using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Stand = PlatformService;

namespace Program.Tests.galnelio_E
{
    /// <summary>
    /// Controllers send their "Feature.Command" commands through CommandController and the Domain
    /// service to the in-process platform stand-in on a free port of 127.0.0.1, and read the
    /// replies back through ServiceResultLoader.
    /// </summary>
    public class PlatformServiceCommandTests : IAsyncLifetime
    {
        private WebApplication _server;
        private ControllerSettings _settings;
        private SessionInstance _session;

        public async Task InitializeAsync()
        {
            _server = Stand.Program.Create(new Stand.PlatformStore(), 0);
            await _server.StartAsync();
            var url = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

            // As kBuilder does: the signed-in session and the picked domain, whose ServiceUri the Domain service posts to.
            var session = new Session { ServiceVersion = 2, SessionToken = Guid.NewGuid().ToString() };
            var domain = new Domain { Key = "domain-1", ServiceUri = url, Cluster = 1 };
            _session = new SessionInstance(session, domain, null);
            _settings = new ControllerSettings(_session);
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
        }

        private static Task<T> Reply<T>(Action<Action<T>> send)
        {
            var reply = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            send(r => reply.TrySetResult(r));
            return reply.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        [Fact]
        public async Task ASavedWeatherConfigurationComesBackFromTheSaveAndFromAGet()
        {
            var controller = new WeatherConfigurationController(_settings, new ControllerState());
            var configuration = new WeatherConfiguration { PostalCode = "8001", CountryCode = "CH", IsEnabled = true };
            configuration.Schedule.Periodicity = TimeSpan.FromHours(3);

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
        public async Task AnErrorReplyOrAFailedPostReachesTheControllersErrorHandlerAndItsResult()
        {
            var handled = new List<Result>();
            var settings = new ControllerSettings(new ServiceSettings(_session), r => { handled.Add(r); return true; });
            var controller = new SessionController(settings, new ControllerState());
            var key = new EntityKey("domain-1", 5, 1, 0, 0, null);

            // The stand-in refuses Session commands in the command's own reply.
            var refused = await Reply<Result>(h => controller.PublishProfile(key, r => h(r)));
            // With the server gone, the post itself fails and the whole service result is wrapped.
            await _server.StopAsync();
            var failed = await Reply<Result>(h => controller.PublishProfile(key, r => h(r)));

            Assert.False(refused.CompletedWithoutErrors);
            var error = Assert.Single(refused.Errors);
            Assert.Equal("Not served", error.Caption);
            Assert.Equal("Sign-in is not served by the platform stand-in.", error.Detail);
            Assert.False(failed.CompletedWithoutErrors);
            Assert.NotEmpty(failed.Errors);
            Assert.Contains(refused, handled);
            Assert.Contains(failed, handled);
        }

        [Fact]
        public async Task PackedUserDataOfTwoKeysIsReadBackWholeUnderItsOwnKey()
        {
            var controller = new DomainUserDataController(_settings, new ControllerState());
            var random = new Random(7);
            // Packed and Base64-encoded, thousands of columns still fill more than one of the form post's escaped slices.
            XElement layout(string kind) => new XElement("Layout", new XAttribute("Kind", kind),
                Enumerable.Range(0, 3000).Select(i => new XElement("Column", new XAttribute("Name", "Größe " + random.Next()))));
            var grid = layout("grid");
            var filters = layout("filters");

            var savedGrid = await Reply<ExecuteResult>(h => controller.Save("App1", "grid", grid, r => h(r)));
            var savedFilters = await Reply<ExecuteResult>(h => controller.Save("App1", "filters", filters, r => h(r)));
            var read = await Reply<DataResult<DomainUserData>>(h => controller.Get("App1", "grid", r => h(r)));

            Assert.True(savedGrid.CompletedWithoutErrors && savedFilters.CompletedWithoutErrors);
            Assert.True(read.CompletedWithoutErrors);
            Assert.True(XNode.DeepEquals(grid, read.Result.DataXml));
        }
    }
}
