using System;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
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

        public async Task InitializeAsync()
        {
            _server = Stand.Program.Create(new Stand.PlatformStore(), 0);
            await _server.StartAsync();
            var url = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

            // As kBuilder does: the signed-in session and the picked domain, whose ServiceUri the Domain service posts to.
            var session = new Session { ServiceVersion = 2, SessionToken = Guid.NewGuid().ToString() };
            var domain = new Domain { Key = "domain-1", ServiceUri = url, Cluster = 1 };
            _settings = new ControllerSettings(new SessionInstance(session, domain, null));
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
        public async Task ASavedWeatherConfigurationIsReadBackForItsPartition()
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
    }
}
