// Stand-in for GrpcDotNetNamedPipes: the server call context of a call over a pipe.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// A pipe carries no headers, trailers or deadline: the context holds the method, the call's
    /// cancellation and the status that the handler sets.
    /// </summary>
    internal sealed class PipeServerCallContext : ServerCallContext
    {
        readonly string _method;
        readonly CancellationToken _cancellationToken;
        readonly Metadata _trailers = new Metadata();

        public PipeServerCallContext(string method, CancellationToken cancellationToken)
        {
            _method = method;
            _cancellationToken = cancellationToken;
            StatusCore = Status.DefaultSuccess;
        }

        protected override string MethodCore => _method;

        protected override string HostCore => "localhost";

        protected override string PeerCore => "pipe";

        protected override DateTime DeadlineCore => DateTime.MaxValue;

        protected override Metadata RequestHeadersCore => Metadata.Empty;

        protected override CancellationToken CancellationTokenCore => _cancellationToken;

        protected override Metadata ResponseTrailersCore => _trailers;

        protected override Status StatusCore { get; set; }

        protected override WriteOptions WriteOptionsCore { get; set; }

        protected override AuthContext AuthContextCore => new AuthContext(null, new Dictionary<string, List<AuthProperty>>());

        protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options)
        {
            throw new NotSupportedException("Calls over a pipe hand no deadline or cancellation on to child calls.");
        }

        protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders)
        {
            // Headers are not carried over the pipe.
            return Task.CompletedTask;
        }
    }
}
