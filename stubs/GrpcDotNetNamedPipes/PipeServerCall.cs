// Stand-in for GrpcDotNetNamedPipes: the server's side of one call.
using System;
using System.IO;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// Reads the client's frames into a queue while the handler runs, writes the handler's
    /// responses, and ends with the handler's status.
    /// </summary>
    internal sealed class PipeServerCall<TRequest, TResponse> : IAsyncStreamReader<TRequest>, IServerStreamWriter<TResponse>
        where TRequest : class
        where TResponse : class
    {
        readonly Method<TRequest, TResponse> _method;
        readonly PipeConnection _connection;
        readonly CancellationTokenSource _cancel;
        readonly Channel<TRequest> _requests = Channel.CreateUnbounded<TRequest>();

        public PipeServerCall(Method<TRequest, TResponse> method, PipeConnection connection, CancellationToken stop)
        {
            _method = method;
            _connection = connection;
            _cancel = CancellationTokenSource.CreateLinkedTokenSource(stop);
        }

        public TRequest Current { get; private set; }

        public WriteOptions WriteOptions { get; set; }

        public async Task<bool> MoveNext(CancellationToken cancellationToken)
        {
            while (await _requests.Reader.WaitToReadAsync(cancellationToken))
            {
                if (_requests.Reader.TryRead(out var request))
                {
                    Current = request;
                    return true;
                }
            }
            return false;
        }

        public Task WriteAsync(TResponse message)
        {
            return _connection.WriteAsync(FrameKind.Message, _method.ResponseMarshaller.Serializer(message), _cancel.Token);
        }

        public async Task RunAsync(Func<IAsyncStreamReader<TRequest>, IServerStreamWriter<TResponse>, ServerCallContext, Task> body)
        {
            var reading = ReadRequestsAsync();
            var context = new PipeServerCallContext(_method.FullName, _cancel.Token);
            Status status;
            try
            {
                await body(this, this, context);
                status = context.Status;
            }
            catch (RpcException e)
            {
                status = e.Status;
            }
            catch (Exception e)
            {
                status = new Status(StatusCode.Unknown, e.Message);
            }
            try
            {
                await _connection.WriteAsync(FrameKind.Status, PipeConnection.EncodeStatus(status), _cancel.Token);
            }
            catch (Exception e) when (e is IOException || e is OperationCanceledException || e is ObjectDisposedException)
            {
                // The client is gone: nobody is left to read the status.
            }
            _cancel.Cancel();
            await reading;
        }

        /// <summary>
        /// End closes the request stream; Cancel, or the pipe closing, also cancels the call.
        /// </summary>
        async Task ReadRequestsAsync()
        {
            try
            {
                while (true)
                {
                    var frame = await _connection.ReadAsync(_cancel.Token);
                    if (frame == null || frame.Value.Kind == FrameKind.Cancel)
                    {
                        _cancel.Cancel();
                        break;
                    }
                    if (frame.Value.Kind == FrameKind.End)
                    {
                        _requests.Writer.TryComplete();
                    }
                    else if (frame.Value.Kind == FrameKind.Message)
                    {
                        _requests.Writer.TryWrite(_method.RequestMarshaller.Deserializer(frame.Value.Payload));
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            _requests.Writer.TryComplete();
        }
    }
}
