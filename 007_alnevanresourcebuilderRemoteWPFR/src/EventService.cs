/*
 * Bridges the gRPC duplex stream and the Caliburn event aggregator in both directions. The
 * constructor subscribes to the aggregator, so ReportModifiedEventMessage publications reach
 * HandleAsync, which stamps them with Id and writes them to the request stream. Start, run by
 * ProcessProxy on the thread pool, reads the response stream and republishes each recognised
 * payload on the UI thread for ReportDesigner's handlers. Start ends when the stream finishes or
 * an RpcException is thrown, and Dispose undoes the subscription.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Grpc.Core;
using GrpcDotNetNamedPipes;
using RemoteWpf;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public class EventService : IDisposable
                              , IHandle<ReportModifiedEventMessage>
  {
    IEventAggregator _eventAggregator;
    AsyncDuplexStreamingCall<ReportEventMessageRequest, ReportEventMessageResponse> _duplexStreaming;
    bool _disposed;

    public EventService(IEventAggregator eventAggregator, AsyncDuplexStreamingCall<ReportEventMessageRequest, ReportEventMessageResponse> duplexStreaming, bool isOutOfProcess)
    {
      _duplexStreaming = duplexStreaming;
      // Out of process the id is the OS process id; hosted in-process it is the constructing
      // thread's managed id, so messages carry a sender identity either way.
      if (isOutOfProcess)
      {
        this.Id = System.Diagnostics.Process.GetCurrentProcess().Id;
      }
      else
      {
        this.Id = System.Threading.Thread.CurrentThread.ManagedThreadId;
      }
      _eventAggregator = eventAggregator;
      _eventAggregator?.Subscribe(this);
    }

    public int Id { get; private set; }

    public async Task Start()
    {
      try
      {
        // Read the responses while available.
        while (await _duplexStreaming.ResponseStream.MoveNext())
        {
          var message = _duplexStreaming.ResponseStream.Current;
          // Only the listed oneof cases are forwarded; an unset or unlisted case falls through the
          // switch and that message is dropped.
          switch (message.EventMessageCase)
          {
            case ReportEventMessageResponse.EventMessageOneofCase.LoadReport:
              // Each publish is awaited, so a slow UI handler holds back reading the next message.
              await _eventAggregator.PublishOnUIThreadAsync(message.LoadReport);
              break;
            case ReportEventMessageResponse.EventMessageOneofCase.GenerateDataSource:
              await _eventAggregator.PublishOnUIThreadAsync(message.GenerateDataSource);
              break;
            case ReportEventMessageResponse.EventMessageOneofCase.GenerateEntityAttributes:
              await _eventAggregator.PublishOnUIThreadAsync(message.GenerateEntityAttributes);
              break;
            case ReportEventMessageResponse.EventMessageOneofCase.AddEntityAttribute:
              await _eventAggregator.PublishOnUIThreadAsync(message.AddEntityAttribute);
              break;
            case ReportEventMessageResponse.EventMessageOneofCase.Shutdown:
              await _eventAggregator.PublishOnUIThreadAsync(message.Shutdown);
              break;
          }
        }
      }
      catch (RpcException)
      {
        // Ignore, will happen when process exits
        return;
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      // The flag makes a second Dispose a no-op.
      if (!_disposed)
      {
        if (disposing)
        {
          // After this, later ReportModified publications no longer reach the stream.
          _eventAggregator?.Unsubscribe(this);
        }

        _disposed = true;
      }
    }

    public void Dispose()
    {
      Dispose(disposing: true);
    }

    /// <summary>
    /// A failed write ends the task that the aggregator's publish returns.
    /// </summary>
    async Task IHandle<ReportModifiedEventMessage>.HandleAsync(ReportModifiedEventMessage message, System.Threading.CancellationToken cancellationToken)
    {
      // The publisher must set Info; the SourceId written here travels to the host inside the
      // request.
      message.Info.SourceId = this.Id;
      await _duplexStreaming.RequestStream.WriteAsync(new ReportEventMessageRequest()
      {
        ReportModified = message
      });
    }
  }
}
