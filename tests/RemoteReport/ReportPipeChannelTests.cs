using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess;
using Caliburn.Micro;
using Grpc.Core;
using GrpcDotNetNamedPipes;
using RemoteWpf;
using Xunit;

namespace Program.Tests.RemoteReport
{
    /// <summary>
    /// The report channel on a named pipe, as kBuilder's ReportViewModel serves it and the report
    /// process's ProcessProxy opens it, with the process's own EventService relaying both ways.
    /// </summary>
    public class ReportPipeChannelTests
    {
        /// <summary>
        /// The host's side of the channel, as kBuilder's report view model plays it: it keeps the
        /// designer's handle, sends its commands down the report stream and collects what comes back.
        /// </summary>
        sealed class Host : RemoteWpfService.RemoteWpfServiceBase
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
                while (await requestStream.MoveNext(CancellationToken.None))
                {
                    var request = requestStream.Current;
                    if (request.EventMessageCase == ReportEventMessageRequest.EventMessageOneofCase.ReportModified)
                    {
                        Modified.TrySetResult(request.ReportModified);
                    }
                }
            }
        }

        /// <summary>
        /// The designer's side of the process aggregator: what EventService hands on from the host.
        /// </summary>
        sealed class Designer : IHandle<LoadReportEventMessage>, IHandle<ShutdownEventMessage>
        {
            public TaskCompletionSource<LoadReportEventMessage> Loaded = new TaskCompletionSource<LoadReportEventMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            public TaskCompletionSource<ShutdownEventMessage> ShutDown = new TaskCompletionSource<ShutdownEventMessage>(TaskCreationOptions.RunContinuationsAsynchronously);

            public Task HandleAsync(LoadReportEventMessage message, CancellationToken cancellationToken)
            {
                Loaded.TrySetResult(message);
                return Task.CompletedTask;
            }

            public Task HandleAsync(ShutdownEventMessage message, CancellationToken cancellationToken)
            {
                ShutDown.TrySetResult(message);
                return Task.CompletedTask;
            }
        }

        static NamedPipeServer Serve(string name, Host host)
        {
            // As ReportViewModel.OnViewReady binds and starts its server.
            var server = new NamedPipeServer(name, new NamedPipeServerOptions() { CurrentUserOnly = true });
            RemoteWpfService.BindService(server.ServiceBinder, host);
            server.Start();
            return server;
        }

        static RemoteWpfService.RemoteWpfServiceClient Connect(string name)
        {
            // As ProcessProxy.Launch opens its channel.
            var channel = new NamedPipeChannel(".", name, new NamedPipeChannelOptions() { ImpersonationLevel = TokenImpersonationLevel.Impersonation });
            return new RemoteWpfService.RemoteWpfServiceClient(channel);
        }

        [Fact]
        public async Task TheHostsCommandsReachTheDesignerAndItsEditsComeBackStampedWithTheProcessId()
        {
            var name = "RemoteReportProcess." + Guid.NewGuid();
            var host = new Host();
            var load = new LoadReportEventMessage { Info = new EventMessageInfo { DestinationId = 5 }, Handle = 77, Content = "<StiSerializer />" };
            host.Commands.Add(new ReportEventMessageResponse { LoadReport = load });
            host.Commands.Add(new ReportEventMessageResponse { Shutdown = new ShutdownEventMessage { Info = new EventMessageInfo { DestinationId = 5 } } });

            using var server = Serve(name, host);
            var client = Connect(name);
            var aggregator = new EventAggregator();
            var designer = new Designer();
            aggregator.SubscribeOnPublishedThread(designer);

            var eventService = new EventService(aggregator, client.ReportEventMessages(), true);
            _ = Task.Run(eventService.Start);
            client.Start(new StartRequest() { Handle = 4321 });
            Assert.Equal(4321, host.Handle);

            Assert.Equal(load, await designer.Loaded.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            await designer.ShutDown.Task.WaitAsync(TimeSpan.FromSeconds(10));

            // The designer publishes its edit with no source; EventService names this process as
            // the source, the id kBuilder keeps as ReportId.
            await aggregator.PublishOnCurrentThreadAsync(new ReportModifiedEventMessage { Info = new EventMessageInfo(), Content = "<StiSerializer changed=\"1\" />" });
            var modified = await host.Modified.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(Environment.ProcessId, modified.Info.SourceId);
            Assert.Equal("<StiSerializer changed=\"1\" />", modified.Content);

            eventService.Dispose();
        }

        [Fact]
        public async Task TheListenerEndsQuietlyWhenTheHostGoesAway()
        {
            var name = "RemoteReportProcess." + Guid.NewGuid();
            var host = new Host();
            var server = Serve(name, host);
            var client = Connect(name);
            var eventService = new EventService(new EventAggregator(), client.ReportEventMessages(), false);
            var listening = Task.Run(eventService.Start);
            client.Start(new StartRequest() { Handle = 1 });

            // kBuilder disposes its server when the tab or the program closes; the process's
            // listener must then end without a fault.
            server.Dispose();
            await listening.WaitAsync(TimeSpan.FromSeconds(10));
        }
    }
}
