// Stand-in for GrpcDotNetNamedPipes (NamedPipeChannel): only the members this project calls.
using System.IO.Pipes;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// Makes each call on a new connection to the named pipe of a NamedPipeServer.
    /// </summary>
    public class NamedPipeChannel : CallInvoker
    {
        readonly string _serverName;
        readonly string _pipeName;
        readonly NamedPipeChannelOptions _options;

        public NamedPipeChannel(string serverName, string pipeName, NamedPipeChannelOptions options)
        {
            _serverName = serverName;
            _pipeName = pipeName;
            _options = options ?? new NamedPipeChannelOptions();
        }

        PipeClientCall<TRequest, TResponse> Open<TRequest, TResponse>(Method<TRequest, TResponse> method, CallOptions options)
            where TRequest : class
            where TResponse : class
        {
            var pipe = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous, _options.ImpersonationLevel);
            return new PipeClientCall<TRequest, TResponse>(pipe, method, options);
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            using (var call = AsyncUnaryCall(method, host, options, request))
            {
                return call.ResponseAsync.GetAwaiter().GetResult();
            }
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var call = Open(method, options);
            return new AsyncUnaryCall<TResponse>(call.UnaryAsync(request), Task.FromResult(new Metadata()), call.GetStatus, call.GetTrailers, call.Dispose);
        }

        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var call = Open(method, options);
            call.SendSingle(request);
            return new AsyncServerStreamingCall<TResponse>(call, Task.FromResult(new Metadata()), call.GetStatus, call.GetTrailers, call.Dispose);
        }

        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
        {
            var call = Open(method, options);
            return new AsyncClientStreamingCall<TRequest, TResponse>(call, call.ReadSingleAsync(), Task.FromResult(new Metadata()), call.GetStatus, call.GetTrailers, call.Dispose);
        }

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
        {
            var call = Open(method, options);
            return new AsyncDuplexStreamingCall<TRequest, TResponse>(call, call, Task.FromResult(new Metadata()), call.GetStatus, call.GetTrailers, call.Dispose);
        }
    }
}
