// Stand-in for GrpcDotNetNamedPipes: the kinds of frame that a call sends over its pipe.
namespace GrpcDotNetNamedPipes
{
    /// <summary>
    /// A call owns one pipe connection. The client sends Start (the method's full name), then its
    /// messages, then End; the server sends its messages, then Status. Cancel ends a call early.
    /// </summary>
    internal enum FrameKind : byte
    {
        Start = 1,
        Message = 2,
        End = 3,
        Status = 4,
        Cancel = 5
    }
}
