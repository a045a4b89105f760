/*
 * Defines the gRPC contract for the RemoteWpf.RemoteWpfService service: a unary Start call and two
 * bidirectional streaming calls, HostEventMessages and ReportEventMessages. Each protobuf message
 * type gets a marshaller that serializes it to a byte array and parses it back with the type's
 * generated parser. Each marshaller pair is combined with the service name and a method name into
 * a method descriptor. A server subclasses RemoteWpfServiceBase, overrides the calls it supports,
 * and registers the instance through one of the BindService overloads, which map every descriptor
 * to the matching virtual method.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace RemoteWpf {
  public static partial class RemoteWpfService
  {
    /// <summary>
    /// Must equal the fully qualified service name in the proto file, because gRPC routes each call
    /// by the path "/" + service name + "/" + method name, for example
    /// "/RemoteWpf.RemoteWpfService/Start".
    /// </summary>
    static readonly string __ServiceName = "RemoteWpf.RemoteWpfService";

    /// <summary>
    /// Each marshaller pairs a serializer (message to bytes via ToByteArray) with a deserializer
    /// (the message type's static parser), so client and server must use the same message types for
    /// every method.
    /// </summary>
    static readonly grpc::Marshaller<global::RemoteWpf.StartRequest> __Marshaller_RemoteWpf_StartRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.StartRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::RemoteWpf.StartReply> __Marshaller_RemoteWpf_StartReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.StartReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::RemoteWpf.HostEventMessageRequest> __Marshaller_RemoteWpf_HostEventMessageRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.HostEventMessageRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::RemoteWpf.HostEventMessageResponse> __Marshaller_RemoteWpf_HostEventMessageResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.HostEventMessageResponse.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::RemoteWpf.ReportEventMessageRequest> __Marshaller_RemoteWpf_ReportEventMessageRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.ReportEventMessageRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::RemoteWpf.ReportEventMessageResponse> __Marshaller_RemoteWpf_ReportEventMessageResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::RemoteWpf.ReportEventMessageResponse.Parser.ParseFrom);

    /// <summary>
    /// Unary means one request message in and exactly one reply message out.
    /// </summary>
    static readonly grpc::Method<global::RemoteWpf.StartRequest, global::RemoteWpf.StartReply> __Method_Start = new grpc::Method<global::RemoteWpf.StartRequest, global::RemoteWpf.StartReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Start",
        __Marshaller_RemoteWpf_StartRequest,
        __Marshaller_RemoteWpf_StartReply);

    /// <summary>
    /// Duplex streaming lets both sides send any number of messages in any order over one call;
    /// ReportEventMessages below uses the same shape with its own message types.
    /// </summary>
    static readonly grpc::Method<global::RemoteWpf.HostEventMessageRequest, global::RemoteWpf.HostEventMessageResponse> __Method_HostEventMessages = new grpc::Method<global::RemoteWpf.HostEventMessageRequest, global::RemoteWpf.HostEventMessageResponse>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "HostEventMessages",
        __Marshaller_RemoteWpf_HostEventMessageRequest,
        __Marshaller_RemoteWpf_HostEventMessageResponse);

    static readonly grpc::Method<global::RemoteWpf.ReportEventMessageRequest, global::RemoteWpf.ReportEventMessageResponse> __Method_ReportEventMessages = new grpc::Method<global::RemoteWpf.ReportEventMessageRequest, global::RemoteWpf.ReportEventMessageResponse>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "ReportEventMessages",
        __Marshaller_RemoteWpf_ReportEventMessageRequest,
        __Marshaller_RemoteWpf_ReportEventMessageResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 selects the first service declared in the proto file's descriptor, which is
      // assumed to be this one.
      get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RemoteWpfService</summary>
    [grpc::BindServiceMethod(typeof(RemoteWpfService), "BindService")]
    public abstract class RemoteWpfServiceBase
    {
      /// <summary>
      /// Any call the subclass does not override fails on the client with StatusCode.Unimplemented
      /// and an empty detail string, rather than hanging or crashing the server.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::RemoteWpf.StartReply> Start(global::RemoteWpf.StartRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override reads client messages from requestStream and writes replies to responseStream;
      /// the call ends when the returned Task completes, so the task must stay pending for as long
      /// as the stream should stay open.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task HostEventMessages(grpc::IAsyncStreamReader<global::RemoteWpf.HostEventMessageRequest> requestStream, grpc::IServerStreamWriter<global::RemoteWpf.HostEventMessageResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task ReportEventMessages(grpc::IAsyncStreamReader<global::RemoteWpf.ReportEventMessageRequest> requestStream, grpc::IServerStreamWriter<global::RemoteWpf.ReportEventMessageResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    public static grpc::ServerServiceDefinition BindService(RemoteWpfServiceBase serviceImpl)
    {
      // The handlers are delegates bound to the given instance's virtual methods, so the subclass
      // overrides are what the server invokes, and the one instance serves every concurrent call.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Start, serviceImpl.Start)
          .AddMethod(__Method_HostEventMessages, serviceImpl.HostEventMessages)
          .AddMethod(__Method_ReportEventMessages, serviceImpl.ReportEventMessages).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RemoteWpfServiceBase serviceImpl)
    {
      // When serviceImpl is null each method is added with a null handler, letting a binder
      // collect the method descriptors without an implementation; otherwise the delegate type
      // chosen must match the descriptor's MethodType (unary for Start, duplex for the other two).
      serviceBinder.AddMethod(__Method_Start, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::RemoteWpf.StartRequest, global::RemoteWpf.StartReply>(serviceImpl.Start));
      serviceBinder.AddMethod(__Method_HostEventMessages, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::RemoteWpf.HostEventMessageRequest, global::RemoteWpf.HostEventMessageResponse>(serviceImpl.HostEventMessages));
      serviceBinder.AddMethod(__Method_ReportEventMessages, serviceImpl == null ? null : new grpc::DuplexStreamingServerMethod<global::RemoteWpf.ReportEventMessageRequest, global::RemoteWpf.ReportEventMessageResponse>(serviceImpl.ReportEventMessages));
    }

  }
}
#endregion
