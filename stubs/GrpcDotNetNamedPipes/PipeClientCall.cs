// Stand-in for GrpcDotNetNamedPipes: the client's side of one call.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// Connects, names the method, then writes requests and reads responses until the server's
    /// status. A failed status, a pipe that closes early or no server at all raise RpcException.
    /// </summary>
    internal sealed class PipeClientCall<TRequest, TResponse> : IClientStreamWriter<TRequest>, IAsyncStreamReader<TResponse>
        where TRequest : class
        where TResponse : class
    {
        readonly Method<TRequest, TResponse> _method;
        readonly CancellationToken _cancellationToken;
        readonly Task<PipeConnection> _connection;
        Status? _status;

        public PipeClientCall(NamedPipeClientStream pipe, Method<TRequest, TResponse> method, CallOptions options)
        {
            _method = method;
            _cancellationToken = options.CancellationToken;
            // The deadline bounds only the connect here, and running out of time there gives
            // Unavailable; in gRPC a call whose deadline passes ends with DeadlineExceeded at any
            // stage.
            var timeout = options.Deadline.HasValue ? (int)Math.Max(0, Math.Min(int.MaxValue, (options.Deadline.Value.ToUniversalTime() - DateTime.UtcNow).TotalMilliseconds)) : Timeout.Infinite;
            _connection = ConnectAsync(pipe, timeout);
        }

        async Task<PipeConnection> ConnectAsync(NamedPipeClientStream pipe, int timeout)
        {
            try
            {
                await pipe.ConnectAsync(timeout, _cancellationToken).ConfigureAwait(false);
                var connection = new PipeConnection(pipe);
                await connection.WriteAsync(FrameKind.Start, Encoding.UTF8.GetBytes(_method.FullName), _cancellationToken).ConfigureAwait(false);
                return connection;
            }
            catch (Exception e) when (e is TimeoutException || e is IOException)
            {
                pipe.Dispose();
                throw Fail(StatusCode.Unavailable, e.Message);
            }
            catch (OperationCanceledException)
            {
                pipe.Dispose();
                throw Fail(StatusCode.Cancelled, "The call was cancelled.");
            }
        }

        RpcException Fail(StatusCode code, string detail)
        {
            _status = new Status(code, detail);
            return new RpcException(_status.Value);
        }

        public TResponse Current { get; private set; }

        public WriteOptions WriteOptions { get; set; }

        public Task WriteAsync(TRequest message)
        {
            return SendAsync(FrameKind.Message, _method.RequestMarshaller.Serializer(message));
        }

        public Task CompleteAsync()
        {
            return SendAsync(FrameKind.End, Array.Empty<byte>());
        }

        async Task SendAsync(FrameKind kind, byte[] payload)
        {
            var connection = await _connection.ConfigureAwait(false);
            try
            {
                await connection.WriteAsync(kind, payload, _cancellationToken).ConfigureAwait(false);
            }
            catch (IOException e)
            {
                throw Fail(StatusCode.Unavailable, e.Message);
            }
        }

        public async Task<bool> MoveNext(CancellationToken cancellationToken)
        {
            if (_status.HasValue)
            {
                return _status.Value.StatusCode == StatusCode.OK ? false : throw new RpcException(_status.Value);
            }
            var connection = await _connection.ConfigureAwait(false);
            using var both = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _cancellationToken);
            (FrameKind Kind, byte[] Payload)? frame;
            try
            {
                frame = await connection.ReadAsync(both.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw Fail(StatusCode.Cancelled, "The call was cancelled.");
            }
            if (frame == null)
            {
                throw Fail(StatusCode.Unavailable, "The pipe closed before the call ended.");
            }
            if (frame.Value.Kind == FrameKind.Message)
            {
                Current = _method.ResponseMarshaller.Deserializer(frame.Value.Payload);
                return true;
            }
            _status = PipeConnection.DecodeStatus(frame.Value.Payload);
            if (_status.Value.StatusCode != StatusCode.OK)
            {
                throw new RpcException(_status.Value);
            }
            return false;
        }

        public async void SendSingle(TRequest request)
        {
            try
            {
                await WriteAsync(request).ConfigureAwait(false);
                await CompleteAsync().ConfigureAwait(false);
            }
            catch (RpcException)
            {
                // The status is kept, and the next read raises it.
            }
        }

        public async Task<TResponse> UnaryAsync(TRequest request)
        {
            await WriteAsync(request).ConfigureAwait(false);
            await CompleteAsync().ConfigureAwait(false);
            return await ReadSingleAsync().ConfigureAwait(false);
        }

        public async Task<TResponse> ReadSingleAsync()
        {
            if (!await MoveNext(_cancellationToken).ConfigureAwait(false))
            {
                throw Fail(StatusCode.Internal, "The server sent no response.");
            }
            var response = Current;
            // Reads on to the status.
            await MoveNext(_cancellationToken).ConfigureAwait(false);
            return response;
        }

        public Status GetStatus()
        {
            return _status ?? throw new InvalidOperationException("The call has not ended yet.");
        }

        /// <summary>
        /// This stub always gives an empty set, even when the server handler set trailers;
        /// GrpcDotNetNamedPipes delivers the server's trailers to the client.
        /// </summary>
        public Metadata GetTrailers()
        {
            // Trailers are not carried over the pipe.
            return new Metadata();
        }

        /// <summary>
        /// A call disposed before its status tells the server to cancel it.
        /// </summary>
        public void Dispose()
        {
            if (_connection.Status == TaskStatus.RanToCompletion)
            {
                var connection = _connection.Result;
                if (!_status.HasValue)
                {
                    _status = new Status(StatusCode.Cancelled, "The call was disposed.");
                    try
                    {
                        connection.WriteAsync(FrameKind.Cancel, Array.Empty<byte>()).Wait();
                    }
                    catch (AggregateException)
                    {
                        // The server is gone already.
                    }
                }
                connection.Dispose();
            }
        }
    }
}
