/*
 * Defines three Protocol Buffers message types on Google.Protobuf: a request whose payload is one
 * of five event messages, a response whose payload is one of three, and a click event that carries
 * an optional info sub-message. Each of the two oneof types keeps its choice as a single object
 * field plus a case enum, so setting any member replaces whatever was set before. Bytes come in
 * through the static Parser or MergeFrom(CodedInputStream), which dispatch on wire tags. They go
 * out through WriteTo, whose length must match CalculateSize exactly. Tags the code does not
 * recognise are kept in an unknown-field set and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RemoteWpf {

#region Messages
/// <summary>
/// A message sent to the host
/// </summary>
public sealed class HostEventMessageRequest : pb::IMessage<HostEventMessageRequest>
{
  /// <summary>
  /// Shared parser whose factory yields an empty instance. Google.Protobuf parses by creating one
  /// and calling MergeFrom(CodedInputStream) on it, so every parse starts from the None case.
  /// </summary>
  private static readonly pb::MessageParser<HostEventMessageRequest> _parser = new pb::MessageParser<HostEventMessageRequest>(() => new HostEventMessageRequest());
  /// <summary>
  /// Holds wire data whose tags match no case below. It stays null until such data is seen, which
  /// is why every use checks for null. It is written after the known fields, so that data survives
  /// a read and re-write.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<HostEventMessageRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 is this message's position in the reflection descriptor's MessageTypes list. The
    // response uses 3 and the click event 4, so these indexes must keep matching the descriptor's
    // order.
    get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageRequest(HostEventMessageRequest other) : this() {
    // Deep copy in which only the active oneof member is cloned, so the copy never shares a
    // sub-message with the source. A source in the None case falls through every case and the copy
    // stays None.
    switch (other.EventMessageCase) {
      case EventMessageOneofCase.Clicked:
        Clicked = other.Clicked.Clone();
        break;
      case EventMessageOneofCase.SignOutComplete:
        SignOutComplete = other.SignOutComplete.Clone();
        break;
      case EventMessageOneofCase.ViewEntityData:
        ViewEntityData = other.ViewEntityData.Clone();
        break;
      case EventMessageOneofCase.OnCommand:
        OnCommand = other.OnCommand.Clone();
        break;
      case EventMessageOneofCase.UnhandledException:
        UnhandledException = other.UnhandledException.Clone();
        break;
    }

    // Unknown fields are copied too, so a clone writes the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageRequest Clone() {
    return new HostEventMessageRequest(this);
  }

  /// <summary>Field number for the "clicked" field.</summary>
  public const int ClickedFieldNumber = 1;
  /// <summary>
  /// When the app is clicked
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClickedEventMessage Clicked {
    // Returns the member only while the case says Clicked. Otherwise the shared slot holds a
    // different type, and this check is what keeps the cast from failing.
    get { return eventMessageCase_ == EventMessageOneofCase.Clicked ? (ClickedEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      // A non-null value switches the whole oneof to this member and drops whatever was stored
      // before. Null clears the oneof to None even if another member was active: with
      // SignOutComplete set, Clicked = null leaves EventMessageCase at None.
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.Clicked;
    }
  }

  /// <summary>Field number for the "sign_out_complete" field.</summary>
  public const int SignOutCompleteFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SignOutCompleteEventMessage SignOutComplete {
    get { return eventMessageCase_ == EventMessageOneofCase.SignOutComplete ? (SignOutCompleteEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.SignOutComplete;
    }
  }

  /// <summary>Field number for the "view_entity_data" field.</summary>
  public const int ViewEntityDataFieldNumber = 3;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ViewEntityDataEventMessage ViewEntityData {
    get { return eventMessageCase_ == EventMessageOneofCase.ViewEntityData ? (ViewEntityDataEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.ViewEntityData;
    }
  }

  /// <summary>Field number for the "on_command" field.</summary>
  public const int OnCommandFieldNumber = 4;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public OnCommandEventMessage OnCommand {
    get { return eventMessageCase_ == EventMessageOneofCase.OnCommand ? (OnCommandEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.OnCommand;
    }
  }

  /// <summary>Field number for the "unhandled_exception" field.</summary>
  public const int UnhandledExceptionFieldNumber = 5;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UnhandledExceptionEventMessage UnhandledException {
    get { return eventMessageCase_ == EventMessageOneofCase.UnhandledException ? (UnhandledExceptionEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.UnhandledException;
    }
  }

  /// <summary>
  /// One storage slot shared by all five members. Its type is known only through eventMessageCase_,
  /// and the setters and ClearEventMessage always write the two together.
  /// </summary>
  private object eventMessage_;
  /// <summary>Enum of possible cases for the "event_message" oneof.</summary>
  public enum EventMessageOneofCase {
    /// <summary>
    /// Each non-None case number equals the field number of its member; for example, OnCommand is
    /// 4, like OnCommandFieldNumber.
    /// </summary>
    None = 0,
    Clicked = 1,
    SignOutComplete = 2,
    ViewEntityData = 3,
    OnCommand = 4,
    UnhandledException = 5,
  }
  private EventMessageOneofCase eventMessageCase_ = EventMessageOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventMessageOneofCase EventMessageCase {
    get { return eventMessageCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearEventMessage() {
    // Resets both the case and the slot, so the old member object is no longer referenced.
    eventMessageCase_ = EventMessageOneofCase.None;
    eventMessage_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as-cast turns an object of any other type into null, which the typed overload reports as
    // not equal.
    return Equals(other as HostEventMessageRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(HostEventMessageRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Inactive members read as null on both sides, so these checks pass for them and only the
    // active member is compared by value. If the two messages hold different members, the first
    // non-null versus null pair returns false.
    if (!object.Equals(Clicked, other.Clicked)) return false;
    if (!object.Equals(SignOutComplete, other.SignOutComplete)) return false;
    if (!object.Equals(ViewEntityData, other.ViewEntityData)) return false;
    if (!object.Equals(OnCommand, other.OnCommand)) return false;
    if (!object.Equals(UnhandledException, other.UnhandledException)) return false;
    if (EventMessageCase != other.EventMessageCase) return false;
    // Unknown fields take part in equality, so equal known content with different unrecognised
    // data is not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the active member's hash, the case number and any unknown fields.
    // For example, an empty request hashes to 1 ^ 0 = 1.
    int hash = 1;
    if (eventMessageCase_ == EventMessageOneofCase.Clicked) hash ^= Clicked.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.SignOutComplete) hash ^= SignOutComplete.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.ViewEntityData) hash ^= ViewEntityData.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.OnCommand) hash ^= OnCommand.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.UnhandledException) hash ^= UnhandledException.GetHashCode();
    // Mixing in the case number makes messages that differ only in which member is set tend to
    // hash differently.
    hash ^= (int) eventMessageCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON text for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // At most one of these blocks runs, because the case holds a single value, so a request never
    // puts two event members on the wire.
    if (eventMessageCase_ == EventMessageOneofCase.Clicked) {
      // 10 is the tag for field 1 with the length-delimited wire type, (1 << 3) | 2. The later
      // blocks use 18, 26, 34 and 42 for fields 2 to 5 in the same way. WriteMessage then writes
      // the member's length and bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Clicked);
    }
    if (eventMessageCase_ == EventMessageOneofCase.SignOutComplete) {
      output.WriteRawTag(18);
      output.WriteMessage(SignOutComplete);
    }
    if (eventMessageCase_ == EventMessageOneofCase.ViewEntityData) {
      output.WriteRawTag(26);
      output.WriteMessage(ViewEntityData);
    }
    if (eventMessageCase_ == EventMessageOneofCase.OnCommand) {
      output.WriteRawTag(34);
      output.WriteMessage(OnCommand);
    }
    if (eventMessageCase_ == EventMessageOneofCase.UnhandledException) {
      output.WriteRawTag(42);
      output.WriteMessage(UnhandledException);
    }
    // Unknown fields go last, after the known member, so data under unrecognised tags is passed
    // through.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The total must equal the bytes WriteTo emits. Each branch adds 1 for the tag, which fits in
    // one byte for field numbers up to 15. It also adds ComputeMessageSize, which counts the
    // length prefix and the body: a member whose own size is 3 adds 1 + (1 + 3) = 5.
    int size = 0;
    if (eventMessageCase_ == EventMessageOneofCase.Clicked) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Clicked);
    }
    if (eventMessageCase_ == EventMessageOneofCase.SignOutComplete) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SignOutComplete);
    }
    if (eventMessageCase_ == EventMessageOneofCase.ViewEntityData) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViewEntityData);
    }
    if (eventMessageCase_ == EventMessageOneofCase.OnCommand) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OnCommand);
    }
    if (eventMessageCase_ == EventMessageOneofCase.UnhandledException) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(UnhandledException);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(HostEventMessageRequest other) {
    // Merging from null is a no-op.
    if (other == null) {
      return;
    }
    // If the other message is None, nothing here runs and this message keeps its member. With the
    // same member active on both sides, fields merge into the existing object. With a different
    // member, the getter returns null, so a new empty instance replaces the current member before
    // merging.
    switch (other.EventMessageCase) {
      case EventMessageOneofCase.Clicked:
        if (Clicked == null) {
          Clicked = new global::RemoteWpf.ClickedEventMessage();
        }
        Clicked.MergeFrom(other.Clicked);
        break;
      case EventMessageOneofCase.SignOutComplete:
        if (SignOutComplete == null) {
          SignOutComplete = new global::RemoteWpf.SignOutCompleteEventMessage();
        }
        SignOutComplete.MergeFrom(other.SignOutComplete);
        break;
      case EventMessageOneofCase.ViewEntityData:
        if (ViewEntityData == null) {
          ViewEntityData = new global::RemoteWpf.ViewEntityDataEventMessage();
        }
        ViewEntityData.MergeFrom(other.ViewEntityData);
        break;
      case EventMessageOneofCase.OnCommand:
        if (OnCommand == null) {
          OnCommand = new global::RemoteWpf.OnCommandEventMessage();
        }
        OnCommand.MergeFrom(other.OnCommand);
        break;
      case EventMessageOneofCase.UnhandledException:
        if (UnhandledException == null) {
          UnhandledException = new global::RemoteWpf.UnhandledExceptionEventMessage();
        }
        UnhandledException.MergeFrom(other.UnhandledException);
        break;
    }

    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited sub-message,
    // which ends the loop. Tags are handled as they come, so fields may arrive in any order and
    // may repeat.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        // Unrecognised tags are read and stored rather than dropped. This includes a known field
        // number arriving with another wire type, such as tag 8 for field 1.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
        break;
      case 10: {
        global::RemoteWpf.ClickedEventMessage subBuilder = new global::RemoteWpf.ClickedEventMessage();
        // The current content is copied in first only when this member is already active. That
        // makes a repeated field 1 merge with the earlier one rather than overwrite it.
        if (eventMessageCase_ == EventMessageOneofCase.Clicked) {
          subBuilder.MergeFrom(Clicked);
        }
        // Reads the length prefix and then merges that many bytes into the builder.
        input.ReadMessage(subBuilder);
        // Assigning through the property also sets the case to Clicked and replaces any other
        // member read earlier from the same input. For example, tag 18 followed by tag 10 leaves
        // only Clicked set.
        Clicked = subBuilder;
        break;
      }
      case 18: {
        global::RemoteWpf.SignOutCompleteEventMessage subBuilder = new global::RemoteWpf.SignOutCompleteEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.SignOutComplete) {
          subBuilder.MergeFrom(SignOutComplete);
        }
        input.ReadMessage(subBuilder);
        SignOutComplete = subBuilder;
        break;
      }
      case 26: {
        global::RemoteWpf.ViewEntityDataEventMessage subBuilder = new global::RemoteWpf.ViewEntityDataEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.ViewEntityData) {
          subBuilder.MergeFrom(ViewEntityData);
        }
        input.ReadMessage(subBuilder);
        ViewEntityData = subBuilder;
        break;
      }
      case 34: {
        global::RemoteWpf.OnCommandEventMessage subBuilder = new global::RemoteWpf.OnCommandEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.OnCommand) {
          subBuilder.MergeFrom(OnCommand);
        }
        input.ReadMessage(subBuilder);
        OnCommand = subBuilder;
        break;
      }
      case 42: {
        global::RemoteWpf.UnhandledExceptionEventMessage subBuilder = new global::RemoteWpf.UnhandledExceptionEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.UnhandledException) {
          subBuilder.MergeFrom(UnhandledException);
        }
        input.ReadMessage(subBuilder);
        UnhandledException = subBuilder;
        break;
      }
    }
    }
  }

}

/// <summary>
/// The response of a message sent to the host
/// </summary>
public sealed class HostEventMessageResponse : pb::IMessage<HostEventMessageResponse>
{
  private static readonly pb::MessageParser<HostEventMessageResponse> _parser = new pb::MessageParser<HostEventMessageResponse>(() => new HostEventMessageResponse());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<HostEventMessageResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 3 in the descriptor's message list.
    get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageResponse(HostEventMessageResponse other) : this() {
    // Clones only the active member of the three, and a None source leaves the copy None.
    switch (other.EventMessageCase) {
      case EventMessageOneofCase.AppInstalled:
        AppInstalled = other.AppInstalled.Clone();
        break;
      case EventMessageOneofCase.Shutdown:
        Shutdown = other.Shutdown.Clone();
        break;
      case EventMessageOneofCase.WindowToClipboard:
        WindowToClipboard = other.WindowToClipboard.Clone();
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HostEventMessageResponse Clone() {
    return new HostEventMessageResponse(this);
  }

  /// <summary>Field number for the "app_installed" field.</summary>
  public const int AppInstalledFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AppInstalledEventMessage AppInstalled {
    // Null unless AppInstalled is the active case, since the shared slot may hold a Shutdown or
    // WindowToClipboard object instead.
    get { return eventMessageCase_ == EventMessageOneofCase.AppInstalled ? (AppInstalledEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      // A non-null value makes AppInstalled the only payload. Null clears the oneof, whichever
      // member was active.
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.AppInstalled;
    }
  }

  /// <summary>Field number for the "shutdown" field.</summary>
  public const int ShutdownFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ShutdownEventMessage Shutdown {
    get { return eventMessageCase_ == EventMessageOneofCase.Shutdown ? (ShutdownEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.Shutdown;
    }
  }

  /// <summary>Field number for the "window_to_clipboard" field.</summary>
  public const int WindowToClipboardFieldNumber = 3;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WindowToClipboardEventMessage WindowToClipboard {
    get { return eventMessageCase_ == EventMessageOneofCase.WindowToClipboard ? (WindowToClipboardEventMessage) eventMessage_ : null; }
    set {
      eventMessage_ = value;
      eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.WindowToClipboard;
    }
  }

  /// <summary>
  /// One slot shared by the three response members, read only through the case check in each
  /// getter.
  /// </summary>
  private object eventMessage_;
  /// <summary>Enum of possible cases for the "event_message" oneof.</summary>
  public enum EventMessageOneofCase {
    /// <summary>
    /// Case numbers equal field numbers 1 to 3, matching the tags 10, 18 and 26 used below.
    /// </summary>
    None = 0,
    AppInstalled = 1,
    Shutdown = 2,
    WindowToClipboard = 3,
  }
  private EventMessageOneofCase eventMessageCase_ = EventMessageOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventMessageOneofCase EventMessageCase {
    get { return eventMessageCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearEventMessage() {
    eventMessageCase_ = EventMessageOneofCase.None;
    eventMessage_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as HostEventMessageResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(HostEventMessageResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Same scheme as the request: inactive members compare as null on both sides, and only the
    // active one is compared by value.
    if (!object.Equals(AppInstalled, other.AppInstalled)) return false;
    if (!object.Equals(Shutdown, other.Shutdown)) return false;
    if (!object.Equals(WindowToClipboard, other.WindowToClipboard)) return false;
    if (EventMessageCase != other.EventMessageCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // A response with no payload and no unknown fields hashes to 1, the same as an empty request,
    // since both start at 1 and add case 0.
    int hash = 1;
    if (eventMessageCase_ == EventMessageOneofCase.AppInstalled) hash ^= AppInstalled.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.Shutdown) hash ^= Shutdown.GetHashCode();
    if (eventMessageCase_ == EventMessageOneofCase.WindowToClipboard) hash ^= WindowToClipboard.GetHashCode();
    hash ^= (int) eventMessageCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (eventMessageCase_ == EventMessageOneofCase.AppInstalled) {
      // Tag 10 is field 1, length-delimited, while Shutdown and WindowToClipboard use 18 and 26.
      output.WriteRawTag(10);
      output.WriteMessage(AppInstalled);
    }
    if (eventMessageCase_ == EventMessageOneofCase.Shutdown) {
      output.WriteRawTag(18);
      output.WriteMessage(Shutdown);
    }
    if (eventMessageCase_ == EventMessageOneofCase.WindowToClipboard) {
      output.WriteRawTag(26);
      output.WriteMessage(WindowToClipboard);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The active branch costs one tag byte plus the member's length prefix and body, and only one
    // branch can run.
    int size = 0;
    if (eventMessageCase_ == EventMessageOneofCase.AppInstalled) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AppInstalled);
    }
    if (eventMessageCase_ == EventMessageOneofCase.Shutdown) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Shutdown);
    }
    if (eventMessageCase_ == EventMessageOneofCase.WindowToClipboard) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(WindowToClipboard);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(HostEventMessageResponse other) {
    if (other == null) {
      return;
    }
    // If the other response has a different case, the getter returns null, so this response's
    // member is replaced by a fresh one before merging. A matching case merges field by field into
    // the existing object.
    switch (other.EventMessageCase) {
      case EventMessageOneofCase.AppInstalled:
        if (AppInstalled == null) {
          AppInstalled = new global::RemoteWpf.AppInstalledEventMessage();
        }
        AppInstalled.MergeFrom(other.AppInstalled);
        break;
      case EventMessageOneofCase.Shutdown:
        if (Shutdown == null) {
          Shutdown = new global::RemoteWpf.ShutdownEventMessage();
        }
        Shutdown.MergeFrom(other.Shutdown);
        break;
      case EventMessageOneofCase.WindowToClipboard:
        if (WindowToClipboard == null) {
          WindowToClipboard = new global::RemoteWpf.WindowToClipboardEventMessage();
        }
        WindowToClipboard.MergeFrom(other.WindowToClipboard);
        break;
    }

    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Loops until ReadTag gives 0. A repeated tag for the active member merges into it, while
    // another member's tag switches the case.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        // Tags other than 10, 18 and 26 end up in the unknown-field set, so WriteTo writes them
        // again.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
        break;
      case 10: {
        global::RemoteWpf.AppInstalledEventMessage subBuilder = new global::RemoteWpf.AppInstalledEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.AppInstalled) {
          subBuilder.MergeFrom(AppInstalled);
        }
        input.ReadMessage(subBuilder);
        AppInstalled = subBuilder;
        break;
      }
      case 18: {
        global::RemoteWpf.ShutdownEventMessage subBuilder = new global::RemoteWpf.ShutdownEventMessage();
        if (eventMessageCase_ == EventMessageOneofCase.Shutdown) {
          subBuilder.MergeFrom(Shutdown);
        }
        input.ReadMessage(subBuilder);
        Shutdown = subBuilder;
        break;
      }
      case 26: {
        global::RemoteWpf.WindowToClipboardEventMessage subBuilder = new global::RemoteWpf.WindowToClipboardEventMessage();
        // The current content is merged into the builder only when WindowToClipboard is already
        // active; otherwise the builder starts empty.
        if (eventMessageCase_ == EventMessageOneofCase.WindowToClipboard) {
          subBuilder.MergeFrom(WindowToClipboard);
        }
        input.ReadMessage(subBuilder);
        WindowToClipboard = subBuilder;
        break;
      }
    }
    }
  }

}

/// <summary>
/// When clicked
/// </summary>
public sealed class ClickedEventMessage : pb::IMessage<ClickedEventMessage>
{
  private static readonly pb::MessageParser<ClickedEventMessage> _parser = new pb::MessageParser<ClickedEventMessage>(() => new ClickedEventMessage());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClickedEventMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 in the descriptor's message list.
    get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClickedEventMessage() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClickedEventMessage(ClickedEventMessage other) : this() {
    // Info is cloned when present, so the copy and the source never share one EventMessageInfo. An
    // absent Info stays null.
    info_ = other.info_ != null ? other.info_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClickedEventMessage Clone() {
    return new ClickedEventMessage(this);
  }

  /// <summary>Field number for the "info" field.</summary>
  public const int InfoFieldNumber = 1;
  /// <summary>
  /// A plain sub-message field, not a oneof: null means absent, and only a non-null value is
  /// written, sized or hashed.
  /// </summary>
  private global::RemoteWpf.EventMessageInfo info_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::RemoteWpf.EventMessageInfo Info {
    get { return info_; }
    set {
      info_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClickedEventMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClickedEventMessage other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares Info by value, and two absent Infos count as equal.
    if (!object.Equals(Info, other.Info)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Only a present Info changes the hash, so a message with neither Info nor unknown fields
    // hashes to 1.
    if (info_ != null) hash ^= Info.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An absent Info writes nothing, so an empty click event serialises to zero bytes plus any
    // unknown fields.
    if (info_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Info);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (info_ != null) {
      // One tag byte for field 1 plus Info's length prefix and body, matching the two writes in
      // WriteTo.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Info);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClickedEventMessage other) {
    if (other == null) {
      return;
    }
    // A null Info in the other message leaves this Info untouched, even when it is set. A present
    // one is merged in, and an empty Info is created first if this side has none.
    if (other.info_ != null) {
      if (info_ == null) {
        Info = new global::RemoteWpf.EventMessageInfo();
      }
      Info.MergeFrom(other.Info);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
        break;
      case 10: {
        // Unlike the oneof members above, Info is read straight into the existing object. A
        // repeated field 1 therefore merges in place, changing the object already held in info_
        // rather than replacing it.
        if (info_ == null) {
          Info = new global::RemoteWpf.EventMessageInfo();
        }
        input.ReadMessage(Info);
        break;
      }
    }
    }
  }

}

#endregion Messages

}

#endregion Designer generated code
