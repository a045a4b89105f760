// Stand-in for GrpcDotNetNamedPipes (NamedPipeServerOptions): only the members this project calls.
namespace GrpcDotNetNamedPipes
{
    public class NamedPipeServerOptions
    {
        /// <summary>Only clients of the user that runs the server may connect.</summary>
        public bool CurrentUserOnly { get; set; }
    }
}
