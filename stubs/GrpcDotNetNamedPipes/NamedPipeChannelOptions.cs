// Stand-in for GrpcDotNetNamedPipes (NamedPipeChannelOptions): only the members this project calls.
using System.Security.Principal;

namespace GrpcDotNetNamedPipes
{
    public class NamedPipeChannelOptions
    {
        /// <summary>How far the server may act as the client; handed to the client pipe.</summary>
        public TokenImpersonationLevel ImpersonationLevel { get; set; } = TokenImpersonationLevel.None;
    }
}
