// Stand-in for GrpcDotNetNamedPipes (NamedPipeServer): only the members this project calls.
using System;
using System.IO;
using System.IO.Pipes;
#if NETFRAMEWORK
using System.Security.AccessControl;
using System.Security.Principal;
#endif
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// Serves the methods bound through ServiceBinder on a named pipe: each client connection
    /// carries one call.
    /// </summary>
    public class NamedPipeServer : IDisposable
    {
        readonly string _pipeName;
        readonly NamedPipeServerOptions _options;
        readonly PipeServiceBinder _binder = new PipeServiceBinder();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        NamedPipeServerStream _listening;

        public NamedPipeServer(string pipeName, NamedPipeServerOptions options)
        {
            _pipeName = pipeName;
            _options = options ?? new NamedPipeServerOptions();
        }

        public ServiceBinderBase ServiceBinder => _binder;

        /// <summary>
        /// The first pipe instance is made before Start returns, so a client started right after
        /// finds the pipe.
        /// </summary>
        public void Start()
        {
            _listening = CreatePipe();
            Task.Run(AcceptAsync);
        }

        NamedPipeServerStream CreatePipe()
        {
#if NETFRAMEWORK
            // .NET Framework has no PipeOptions.CurrentUserOnly: a pipe security that lets in the current user alone does its work.
            PipeSecurity security = null;
            if (_options.CurrentUserOnly)
            {
                security = new PipeSecurity();
                security.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
            }
            return new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, security);
#else
            var options = PipeOptions.Asynchronous | (_options.CurrentUserOnly ? PipeOptions.CurrentUserOnly : PipeOptions.None);
            return new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, options);
#endif
        }

        async Task AcceptAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                var pipe = _listening;
                try
                {
                    await pipe.WaitForConnectionAsync(_stop.Token).ConfigureAwait(false);
                }
                catch (Exception e) when (e is OperationCanceledException || e is ObjectDisposedException || e is IOException)
                {
                    pipe.Dispose();
                    return;
                }
                _listening = CreatePipe();
                _ = ServeAsync(new PipeConnection(pipe));
            }
        }

        async Task ServeAsync(PipeConnection connection)
        {
            using (connection)
            {
                var start = await connection.ReadAsync(_stop.Token).ConfigureAwait(false);
                if (start == null || start.Value.Kind != FrameKind.Start)
                {
                    return;
                }
                var methodName = Encoding.UTF8.GetString(start.Value.Payload);
                if (_binder.Handlers.TryGetValue(methodName, out var handler))
                {
                    await handler(connection, _stop.Token).ConfigureAwait(false);
                }
                else
                {
                    var status = new Status(StatusCode.Unimplemented, $"Method {methodName} is not served here.");
                    await connection.WriteAsync(FrameKind.Status, PipeConnection.EncodeStatus(status)).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Stops taking connections and cancels the calls under way.
        /// </summary>
        public void Dispose()
        {
            if (_stop.IsCancellationRequested)
            {
                return;
            }
            _stop.Cancel();
            _listening?.Dispose();
        }
    }
}
