using System;

namespace alnevan.galnelio.hub.definition {
  /// <summary>
  /// Default is zero and its meaning depends on the kind of hubDef. Process is marked obsolete, so
  /// using it raises a compiler warning.
  /// </summary>
  public enum StartType {
    /// <summary>
    /// Form hubDefs start with a default type.  Process hubDefs start with a Process type.  Other
    /// hubDefs start with a Step type.
    /// </summary>
    Default,

    /// <summary>
    /// A step hubDef is started.  These hubDefs have steps, stepTo, and some workflow activity.
    /// If a dialog is used it must be hubDef/dialog.ehtml.
    /// </summary>
    Step,

    /// <summary>
    /// A form hubDef is started.  This is a hubDef on a form, or for single entity editing.  The
    /// form must be named hubDef/form.ehtml.
    /// </summary>
    Form,

    /// <summary>
    /// A process hubDef is being started.  The process ehtml must be named hubDef/process.ehtml.
    /// </summary>
    [Obsolete]
    Process,

    /// <summary>
    /// An account Event defined in the Events.xml file
    /// </summary>
    Event
  }
}
