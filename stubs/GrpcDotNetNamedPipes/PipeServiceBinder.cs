// Stand-in for GrpcDotNetNamedPipes: keeps the handlers that a service's BindService adds.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// Each kind of method runs as a duplex call: a unary handler takes the one request that the
    /// client sent and writes its one response.
    /// </summary>
    internal sealed class PipeServiceBinder : ServiceBinderBase
    {
        public Dictionary<string, Func<PipeConnection, CancellationToken, Task>> Handlers { get; } = new Dictionary<string, Func<PipeConnection, CancellationToken, Task>>();

        public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler)
        {
            Add(method, handler, async (requests, responses, context) =>
            {
                await responses.WriteAsync(await handler(await Single(requests), context));
            });
        }

        public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, ClientStreamingServerMethod<TRequest, TResponse> handler)
        {
            Add(method, handler, async (requests, responses, context) =>
            {
                await responses.WriteAsync(await handler(requests, context));
            });
        }

        public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, ServerStreamingServerMethod<TRequest, TResponse> handler)
        {
            Add(method, handler, async (requests, responses, context) =>
            {
                await handler(await Single(requests), responses, context);
            });
        }

        public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, DuplexStreamingServerMethod<TRequest, TResponse> handler)
        {
            Add(method, handler, (requests, responses, context) => handler(requests, responses, context));
        }

        /// <summary>
        /// A null handler, as BindService passes without an implementation, serves nothing.
        /// </summary>
        void Add<TRequest, TResponse>(Method<TRequest, TResponse> method, Delegate handler, Func<IAsyncStreamReader<TRequest>, IServerStreamWriter<TResponse>, ServerCallContext, Task> body)
            where TRequest : class
            where TResponse : class
        {
            if (handler != null)
            {
                Handlers[method.FullName] = (connection, stop) => new PipeServerCall<TRequest, TResponse>(method, connection, stop).RunAsync(body);
            }
        }

        static async Task<TRequest> Single<TRequest>(IAsyncStreamReader<TRequest> requests)
        {
            if (!await requests.MoveNext(CancellationToken.None))
            {
                throw new RpcException(new Status(StatusCode.Internal, "The client sent no request."));
            }
            return requests.Current;
        }
    }
}
