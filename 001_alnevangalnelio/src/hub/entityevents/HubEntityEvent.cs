/*
 * Defines a target event of kind "Hub", whose settings are an app name, an event name, a data path
 * and an optional flag for generating entity attribute variables. All values are read from and
 * written to the underlying property collection, and setters return the instance for chaining. Two
 * instances are treated as equal when the app name and event name match.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.entityevents {
  public class HubEntityEvent: TargetEntityEvent {
    internal static class Names {
      public const string HubEntityEvent = "Hub";
      public const string AppName = "AppName";
      public const string Event = "Event";
      public const string DataPath = "DataPath";
      public const string GenerateEntityAttributeVariables = "GenerateEntityAttributeVariables";
    }

    public HubEntityEvent(): base(Names.HubEntityEvent) {
      
    }

    public HubEntityEvent(PropertyCollection properties): base(properties) {
    }

    public string AppName() {
      return Properties.String(Names.AppName);
    }

    public HubEntityEvent AppName(string appName) {
      Properties.String(Names.AppName, appName);
      return this;
    }


    public string Event() {
      return Properties.String(Names.Event);
    }

    public HubEntityEvent Event(string eventName) {
      Properties.String(Names.Event, eventName);
      return this;
    }

    public string DataPath() {
      return Properties.String(Names.DataPath);
    }

    public HubEntityEvent DataPath(string dataPath) {
      Properties.String(Names.DataPath, dataPath);
      return this;
    }


    /// <summary>
    /// Nullable, so an unset flag can be told apart from an explicit false.
    /// </summary>
    public bool? GenerateEntityAttributeVariables() {
      return Properties.BoolOrDefault(Names.GenerateEntityAttributeVariables);
    }

    public HubEntityEvent GenerateEntityAttributeVariables(bool? generateEntityAttributeVariables) {
      Properties.Bool(Names.GenerateEntityAttributeVariables, generateEntityAttributeVariables);
      return this;
    }


    /// <summary>
    /// Compares only AppName and Event, so instances that differ in DataPath or the flag are still
    /// equal. Objects of other types fall back to the base comparison.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj is HubEntityEvent) {
        var other = obj as HubEntityEvent;
        return other.AppName().Equals(AppName()) && other.Event().Equals(Event());
      }
      return base.Equals(obj);
    }

    /// <summary>
    /// Built from the same two values Equals compares, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode() {
      var appNameHashCode = AppName().GetHashCode();
      var eventHashCode = Event().GetHashCode();
      return appNameHashCode + eventHashCode;
    }
  }
}
