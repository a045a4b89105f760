/*
 * Represents a "SaveLog" hub event whose extra data is an optional current app-list id and a
 * LogInfo. The LogInfo is kept both as a cached wrapper object and as a "LogInfo" sub-collection
 * in the event's properties.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub {
  public class SaveLogEvent : HubEvent<SaveLogEvent> {
    #region Fields

    private LogInfo _logInfo;

    #endregion

    #region Constructors

    public SaveLogEvent() : base("SaveLogEvent") {
    }

    public SaveLogEvent(HubPath hubPath) : base("SaveLogEvent", hubPath) {
    }

    public SaveLogEvent(PropertyCollection properties) : base(properties) {
    }

    #endregion
    public override string EventName {
      get {
        return "SaveLog";
      }
    }

    /// <summary>
    /// Falls back to an empty string when HubPath() returns null.
    /// </summary>
    public override String GetEventLabel() {
      return this.HubPath()?.ToString() ?? "";
    }

    /// <summary>
    /// Returns null rather than a number when no "CurrentAppListId" property is stored.
    /// </summary>
    public long? CurrentAppListId() {
      return base.Properties.LongOrDefault("CurrentAppListId", default(Nullable<long>));
    }

    public SaveLogEvent CurrentAppListId(long? currentAppListId) {
      base.Properties.Long("CurrentAppListId", currentAppListId);
      return this;
    }

    public LogInfo LogInfo() {
      return _logInfo;
    }

    /// <summary>
    /// Caches the object and also writes its property collection into the event, so both read paths
    /// agree. The argument must be non-null because its Properties are read.
    /// </summary>
    public SaveLogEvent LogInfo(LogInfo logInfo) {
      _logInfo = logInfo;
      base.Properties.Properties("LogInfo", logInfo.Properties);
      return this;
    }

    /// <summary>
    /// Rebuilds the cached LogInfo from the stored "LogInfo" sub-collection. If that sub-collection
    /// is absent, the existing cached value is left untouched.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var logInfo = base.Properties.Properties("LogInfo");
      if (logInfo != null) {
        _logInfo = new LogInfo(logInfo);
      }
    }
  }
}
