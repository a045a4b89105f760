using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RemoteWpf;
using Xunit;

namespace Program.Tests.ReportChannel
{
    public class ReportChannelTests
    {
        /// <summary>
        /// The host's side of the channel, as kBuilder's report view model plays it: it keeps the
        /// designer's handle, sends its commands down the report stream and collects what comes back.
        /// </summary>
        public sealed class Host : RemoteWpfService.RemoteWpfServiceBase
        {
            public long Handle;
            public List<ReportEventMessageResponse> Commands = new List<ReportEventMessageResponse>();
            public TaskCompletionSource<ReportModifiedEventMessage> Modified = new TaskCompletionSource<ReportModifiedEventMessage>(TaskCreationOptions.RunContinuationsAsynchronously);

            public override Task<StartReply> Start(StartRequest request, ServerCallContext context)
            {
                Handle = request.Handle;
                return Task.FromResult(new StartReply());
            }

            public override async Task ReportEventMessages(IAsyncStreamReader<ReportEventMessageRequest> requestStream, IServerStreamWriter<ReportEventMessageResponse> responseStream, ServerCallContext context)
            {
                foreach (var command in Commands)
                {
                    await responseStream.WriteAsync(command);
                }
                await foreach (var request in requestStream.ReadAllAsync())
                {
                    if (request.EventMessageCase == ReportEventMessageRequest.EventMessageOneofCase.ReportModified)
                    {
                        Modified.TrySetResult(request.ReportModified);
                    }
                }
            }
        }

        static async Task<(WebApplication app, string address)> Serve(Host host)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, 0, l => l.Protocols = HttpProtocols.Http2));
            builder.Services.AddGrpc();
            builder.Services.AddSingleton(host);
            var app = builder.Build();
            // MapGrpcService binds the host through RemoteWpfService.BindService, which the base
            // class names in its BindServiceMethod attribute.
            app.MapGrpcService<Host>();
            await app.StartAsync();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return (app, address);
        }

        [Fact]
        public async Task AReportEventGoesToTheDesignerAndTheModifiedReportComesBack()
        {
            var host = new Host();
            var load = new LoadReportEventMessage { Info = new EventMessageInfo { DestinationId = 7 }, Handle = 99, Content = "<StiSerializer />" };
            var generate = new GenerateDataSourceEventMessage { Info = new EventMessageInfo { DestinationId = 7 }, Name = "alnevan_Order", CurrencyFormat = CurrencyFormatType.ImplicitL10NFormat };
            generate.Attributes.Add("Total", DataType.Decimal);
            generate.Attributes.Add("Count", DataType.Int32);
            host.Commands.Add(new ReportEventMessageResponse { LoadReport = load });
            host.Commands.Add(new ReportEventMessageResponse { GenerateDataSource = generate });
            var (app, address) = await Serve(host);
            try
            {
                using var channel = GrpcChannel.ForAddress(address);
                var client = new RemoteWpfService.RemoteWpfServiceClient(channel);

                client.Start(new StartRequest { Handle = 1234 });
                Assert.Equal(1234, host.Handle);

                using var call = client.ReportEventMessages();
                var received = new List<ReportEventMessageResponse>();
                while (received.Count < 2 && await call.ResponseStream.MoveNext())
                {
                    received.Add(call.ResponseStream.Current);
                }
                Assert.Equal(ReportEventMessageResponse.EventMessageOneofCase.LoadReport, received[0].EventMessageCase);
                Assert.Equal(load, received[0].LoadReport);
                Assert.Equal(ReportEventMessageResponse.EventMessageOneofCase.GenerateDataSource, received[1].EventMessageCase);
                Assert.Equal(DataType.Int32, received[1].GenerateDataSource.Attributes["Count"]);
                Assert.Equal(CurrencyFormatType.ImplicitL10NFormat, received[1].GenerateDataSource.CurrencyFormat);

                await call.RequestStream.WriteAsync(new ReportEventMessageRequest
                {
                    ReportModified = new ReportModifiedEventMessage { Info = new EventMessageInfo { SourceId = 7 }, Content = "<StiSerializer changed=\"1\" />" }
                });
                await call.RequestStream.CompleteAsync();

                var modified = await host.Modified.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.Equal(7, modified.Info.SourceId);
                Assert.Equal("<StiSerializer changed=\"1\" />", modified.Content);
            }
            finally
            {
                await app.StopAsync();
                await app.DisposeAsync();
            }
        }

        [Fact]
        public void EveryMessageAndEnumStandsAtItsPlaceInTheFileDescriptor()
        {
            // The hand-kept classes (HostMessages.cs, RemoteWpfService.2.cs) read the descriptor by
            // index and by value name; a schema out of their order would pair them with the wrong type.
            foreach (var message in RemoteWpfReflection.Descriptor.MessageTypes)
            {
                var own = (MessageDescriptor)message.ClrType.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                Assert.Same(message, own);
                Assert.Equal(message.Name, message.ClrType.Name);
            }
            foreach (var type in RemoteWpfReflection.Descriptor.EnumTypes)
            {
                foreach (var value in type.Values)
                {
                    Assert.Equal(value.Name, Enum.GetName(type.ClrType, value.Number));
                }
                Assert.Equal(type.Values.Count, Enum.GetValues(type.ClrType).Length);
            }
            Assert.Equal(new[] { "Start", "HostEventMessages", "ReportEventMessages" }, RemoteWpfService.Descriptor.Methods.Select(m => m.Name));
        }

        [Fact]
        public void AHostEventOfTheOlderGeneratedFormSurvivesTheWire()
        {
            var request = new HostEventMessageRequest { Clicked = new ClickedEventMessage { Info = new EventMessageInfo { SourceId = 3, DestinationId = 4 } } };

            var parsed = HostEventMessageRequest.Parser.ParseFrom(Google.Protobuf.MessageExtensions.ToByteArray(request));

            Assert.Equal(HostEventMessageRequest.EventMessageOneofCase.Clicked, parsed.EventMessageCase);
            Assert.Equal(request, parsed);
            Assert.Equal("{ \"clicked\": { \"info\": { \"sourceId\": 3, \"destinationId\": 4 } } }", parsed.ToString());
        }
    }
}
