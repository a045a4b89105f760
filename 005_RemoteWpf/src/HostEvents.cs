/*
 * Defines two protobuf message types. Each one carries at most one event, through a oneof that
 * keeps a single object slot plus a case enum. The request type chooses among five event kinds and
 * the response type among three. Property setters write the slot and the case together, and
 * getters cast the slot only when the case matches. Writing goes from WriteTo through
 * WriteRawMessage into InternalWriteTo, and parsing goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom. CalculateSize has to add up to exactly the bytes
 * InternalWriteTo emits. Tags the types do not recognise are kept in _unknownFields and written
 * back after the event.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RemoteWpf {

  #region Messages
  /// <summary>
  /// Host application events.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class HostEventMessageRequest : pb::IMessage<HostEventMessageRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared for the whole type. Its factory lambda builds a fresh, empty
    /// HostEventMessageRequest for every parse, so parsed messages never share a payload object.
    /// </summary>
    private static readonly pb::MessageParser<HostEventMessageRequest> _parser = new pb::MessageParser<HostEventMessageRequest>(() => new HostEventMessageRequest());
    /// <summary>
    /// Holds fields whose tags this type does not recognise, collected in the default branch of
    /// InternalMergeFrom. It stays null until such a field is read, so every use either checks for
    /// null or hands it to UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<HostEventMessageRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message by its position, 2, in the message list of RemoteWpfReflection's file
      // descriptor. The response type uses position 3, so both indexes must move if the schema's
      // message order changes.
      get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageRequest(HostEventMessageRequest other) : this() {
      // Deep copy of the oneof: only the active payload is cloned. With case None no event is
      // copied and the new instance holds only unknown fields. A null argument throws
      // NullReferenceException here, because its case is read before anything else.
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

      // Unknown fields are cloned as well, so a copy that is written back out still carries data
      // this type could not interpret.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageRequest Clone() {
      // Goes through the copy constructor, so the result shares no payload object with the source
      // and changing one does not affect the other.
      return new HostEventMessageRequest(this);
    }

    /// <summary>Field number for the "clicked" field.</summary>
    public const int ClickedFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.ClickedEventMessage Clicked {
      // Returns null whenever another case is active, even though eventMessage_ then holds a
      // different event object. Callers should therefore test for null or read EventMessageCase
      // rather than assume a value.
      get { return eventMessageCase_ == EventMessageOneofCase.Clicked ? (global::RemoteWpf.ClickedEventMessage) eventMessage_ : null; }
      set {
        // The slot and the case are always written together. Assigning null to any of the five
        // properties clears whatever event is active: with OnCommand set, `Clicked = null` leaves
        // the case None and OnCommand null.
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.Clicked;
      }
    }

    /// <summary>Field number for the "sign_out_complete" field.</summary>
    public const int SignOutCompleteFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.SignOutCompleteEventMessage SignOutComplete {
      get { return eventMessageCase_ == EventMessageOneofCase.SignOutComplete ? (global::RemoteWpf.SignOutCompleteEventMessage) eventMessage_ : null; }
      set {
        // Assigning a non-null value replaces any other event. For example, setting
        // SignOutComplete while Clicked is active drops Clicked, and its getter then returns null.
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.SignOutComplete;
      }
    }

    /// <summary>Field number for the "view_entity_data" field.</summary>
    public const int ViewEntityDataFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.ViewEntityDataEventMessage ViewEntityData {
      get { return eventMessageCase_ == EventMessageOneofCase.ViewEntityData ? (global::RemoteWpf.ViewEntityDataEventMessage) eventMessage_ : null; }
      set {
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.ViewEntityData;
      }
    }

    /// <summary>Field number for the "on_command" field.</summary>
    public const int OnCommandFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.OnCommandEventMessage OnCommand {
      get { return eventMessageCase_ == EventMessageOneofCase.OnCommand ? (global::RemoteWpf.OnCommandEventMessage) eventMessage_ : null; }
      set {
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.OnCommand;
      }
    }

    /// <summary>Field number for the "unhandled_exception" field.</summary>
    public const int UnhandledExceptionFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.UnhandledExceptionEventMessage UnhandledException {
      get { return eventMessageCase_ == EventMessageOneofCase.UnhandledException ? (global::RemoteWpf.UnhandledExceptionEventMessage) eventMessage_ : null; }
      set {
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.UnhandledException;
      }
    }

    /// <summary>
    /// One slot shared by all five payload properties. Its runtime type only has meaning together
    /// with eventMessageCase_, which every getter checks before casting.
    /// </summary>
    private object eventMessage_;
    /// <summary>Enum of possible cases for the "event_message" oneof.</summary>
    public enum EventMessageOneofCase {
      /// <summary>
      /// Each non-zero value equals the field number of its property (Clicked 1 through
      /// UnhandledException 5), and None marks an empty oneof. GetHashCode mixes in these numeric
      /// values directly.
      /// </summary>
      None = 0,
      Clicked = 1,
      SignOutComplete = 2,
      ViewEntityData = 3,
      OnCommand = 4,
      UnhandledException = 5,
    }
    /// <summary>
    /// Starts at None, so a new instance holds no event and CalculateSize reports 0 until something
    /// is set.
    /// </summary>
    private EventMessageOneofCase eventMessageCase_ = EventMessageOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventMessageOneofCase EventMessageCase {
      get { return eventMessageCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearEventMessage() {
      // Resets both fields, so the previous payload is no longer referenced and every event getter
      // returns null.
      eventMessageCase_ = EventMessageOneofCase.None;
      eventMessage_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast turns any object of another type into null, and the typed overload reports
      // null as not equal.
      return Equals(other as HostEventMessageRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(HostEventMessageRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive cases return null from their getters, so object.Equals(null, null) passes for
      // them. Only the active payload is compared, by its own value equality. For example, two
      // messages that both hold an equal Clicked are equal, while one holding Clicked and one
      // holding nothing fail at this line.
      if (!object.Equals(Clicked, other.Clicked)) return false;
      if (!object.Equals(SignOutComplete, other.SignOutComplete)) return false;
      if (!object.Equals(ViewEntityData, other.ViewEntityData)) return false;
      if (!object.Equals(OnCommand, other.OnCommand)) return false;
      if (!object.Equals(UnhandledException, other.UnhandledException)) return false;
      if (EventMessageCase != other.EventMessageCase) return false;
      // With two arguments this call resolves to the static object.Equals, which treats two null
      // unknown-field sets as equal and one null set as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1, then XORs in the active payload's hash and the case number. For
      // example, an OnCommand payload with hash h gives 1 ^ h ^ 4, and an empty message with no
      // unknown fields hashes to 1 ^ 0 = 1.
      int hash = 1;
      if (eventMessageCase_ == EventMessageOneofCase.Clicked) hash ^= Clicked.GetHashCode();
      if (eventMessageCase_ == EventMessageOneofCase.SignOutComplete) hash ^= SignOutComplete.GetHashCode();
      if (eventMessageCase_ == EventMessageOneofCase.ViewEntityData) hash ^= ViewEntityData.GetHashCode();
      if (eventMessageCase_ == EventMessageOneofCase.OnCommand) hash ^= OnCommand.GetHashCode();
      if (eventMessageCase_ == EventMessageOneofCase.UnhandledException) hash ^= UnhandledException.GetHashCode();
      hash ^= (int) eventMessageCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a diagnostic JSON form of the message, meant for logs and debugging rather than
      // for the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage, which does
      // the actual encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only the active case passes its check, so at most one event is written. Each tag is (field
      // number << 3) | 2, where 2 is the length-delimited wire type. Field 1 gives 8 + 2 = 10, and
      // fields 2 to 5 give 18, 26, 34 and 42.
      if (eventMessageCase_ == EventMessageOneofCase.Clicked) {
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
      if (_unknownFields != null) {
        // Unknown fields are written after the event, so data parsed from a newer sender but not
        // understood here survives a round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The leading 1 in each branch is the tag byte: tags 10 to 42 are below 128, so each fits in
      // one varint byte. ComputeMessageSize counts the length prefix plus the nested bytes. For
      // example, a 5-byte Clicked payload costs 1 + (1 + 5) = 7 bytes.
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(HostEventMessageRequest other) {
      // Merging from null is a no-op. A non-null other whose case is None leaves this event
      // untouched but still merges its unknown fields.
      if (other == null) {
        return;
      }
      // If the cases differ, the getter here returns null, so a fresh payload replaces the current
      // event: this holding Clicked merged with other holding OnCommand ends up with only
      // OnCommand. If the cases match, other's payload is merged into the existing nested object
      // in place.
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

      // Unknown fields from other are added to this message's set, which is created if it was
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into the existing instance without clearing it first, so fields already set are
      // merged with, or replaced by, what the input holds.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // An unrecognised tag has its value consumed from the input and stored, so parsing can
            // continue with the next tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same event is already active, its contents are copied into the new object
            // before reading. Repeated occurrences of field 1 therefore merge together. If a
            // different event was active, it is dropped, so the last event kind on the wire wins.
            global::RemoteWpf.ClickedEventMessage subBuilder = new global::RemoteWpf.ClickedEventMessage();
            if (eventMessageCase_ == EventMessageOneofCase.Clicked) {
              subBuilder.MergeFrom(Clicked);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the property, rather than to eventMessage_, is what sets the case
            // to Clicked.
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
  /// Carries one of three events in its own oneof, with the same layout and call paths as the
  /// request type. Its case enum is a separate type whose numbers mean different events: value 1 is
  /// Clicked in the request but AppInstalled here, so case values cannot be compared across the two
  /// types.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class HostEventMessageResponse : pb::IMessage<HostEventMessageResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a fresh, empty response for every parse.
    /// </summary>
    private static readonly pb::MessageParser<HostEventMessageResponse> _parser = new pb::MessageParser<HostEventMessageResponse>(() => new HostEventMessageResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<HostEventMessageResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the file descriptor's message list, one after the request type's position 2.
      get { return global::RemoteWpf.RemoteWpfReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageResponse(HostEventMessageResponse other) : this() {
      // Clones only the active payload, so the copy is independent of the source. Unknown fields
      // are cloned just below. A null argument throws when its case is read.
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public HostEventMessageResponse Clone() {
      return new HostEventMessageResponse(this);
    }

    /// <summary>Field number for the "app_installed" field.</summary>
    public const int AppInstalledFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.AppInstalledEventMessage AppInstalled {
      // Returns the payload only while AppInstalled is the active case, and null otherwise, even
      // if another event is stored.
      get { return eventMessageCase_ == EventMessageOneofCase.AppInstalled ? (global::RemoteWpf.AppInstalledEventMessage) eventMessage_ : null; }
      set {
        // As in the request type, assigning null through any of these three properties clears the
        // whole oneof, whichever event was active.
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.AppInstalled;
      }
    }

    /// <summary>Field number for the "shutdown" field.</summary>
    public const int ShutdownFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.ShutdownEventMessage Shutdown {
      get { return eventMessageCase_ == EventMessageOneofCase.Shutdown ? (global::RemoteWpf.ShutdownEventMessage) eventMessage_ : null; }
      set {
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.Shutdown;
      }
    }

    /// <summary>Field number for the "window_to_clipboard" field.</summary>
    public const int WindowToClipboardFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::RemoteWpf.WindowToClipboardEventMessage WindowToClipboard {
      get { return eventMessageCase_ == EventMessageOneofCase.WindowToClipboard ? (global::RemoteWpf.WindowToClipboardEventMessage) eventMessage_ : null; }
      set {
        eventMessage_ = value;
        eventMessageCase_ = value == null ? EventMessageOneofCase.None : EventMessageOneofCase.WindowToClipboard;
      }
    }

    /// <summary>
    /// Single slot for the AppInstalled, Shutdown or WindowToClipboard payload, read only through
    /// the case-checking getters.
    /// </summary>
    private object eventMessage_;
    /// <summary>Enum of possible cases for the "event_message" oneof.</summary>
    public enum EventMessageOneofCase {
      /// <summary>
      /// Non-zero values match the field numbers 1 to 3 used in the tags below, and None marks that
      /// no event is set.
      /// </summary>
      None = 0,
      AppInstalled = 1,
      Shutdown = 2,
      WindowToClipboard = 3,
    }
    private EventMessageOneofCase eventMessageCase_ = EventMessageOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public EventMessageOneofCase EventMessageCase {
      get { return eventMessageCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearEventMessage() {
      // Clears the case and drops the reference to the payload, so all three getters return null
      // afterwards.
      eventMessageCase_ = EventMessageOneofCase.None;
      eventMessage_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any argument that is not a HostEventMessageResponse becomes null and so compares unequal.
      return Equals(other as HostEventMessageResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(HostEventMessageResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Null-returning getters make the inactive cases compare equal, so the result rests on the
      // active payload's value equality, the case and the unknown fields.
      if (!object.Equals(AppInstalled, other.AppInstalled)) return false;
      if (!object.Equals(Shutdown, other.Shutdown)) return false;
      if (!object.Equals(WindowToClipboard, other.WindowToClipboard)) return false;
      if (EventMessageCase != other.EventMessageCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // For example, a Shutdown payload with hash h and no unknown fields gives 1 ^ h ^ 2, while
      // an empty response hashes to 1.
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON text for logging. It is not the binary form produced by WriteTo.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through WriteRawMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags 10, 18 and 26 are (field << 3) | 2 for fields 1 to 3. Because only the active case is
      // written, the output holds at most one event followed by any unknown fields.
      if (eventMessageCase_ == EventMessageOneofCase.AppInstalled) {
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
      // Unknown fields go last, matching the order CalculateSize counts them in.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo exactly. For example, a WindowToClipboard payload of 200 bytes
      // needs a 2-byte varint length (200 ≥ 128), so it costs 1 + 2 + 200 = 203 bytes.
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(HostEventMessageResponse other) {
      // Null other is ignored. A different active case in other replaces this event, and the same
      // case merges into the existing payload object.
      if (other == null) {
        return;
      }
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

      // Unknown fields from other are merged whatever the oneof outcome was.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance through InternalMergeFrom, merging with anything already set.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop stops when ReadTag returns 0, which happens at the end of the input or of the
      // current nested message.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 10, 18 and 26 are consumed and kept rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When AppInstalled is already active its contents are carried into the new object
            // first, so repeated field-1 entries merge. Otherwise any earlier event is discarded
            // and this one wins.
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

  #endregion

}

#endregion Designer generated code
