/*
 * Models a "StartEvent" hub event that carries an event name, a step and a tree of entries. The
 * entries live in an "Entries" sub-collection of the event's properties and are wrapped by an
 * EntryCollection that is rebuilt whenever properties are set, or created on the first Entry call.
 * AllEntries flattens the tree by expanding each top-level entry.
 */
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub {
  public class StartEventEvent : HubEvent<StartEventEvent> {
    #region Fields

    private EntryCollection _entryCollection;
    #endregion

    #region Constructors

    public StartEventEvent() : base("StartEvent") {
    }

    public StartEventEvent(PropertyCollection properties) : base(properties) {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Re-wraps an existing "Entries" sub-collection so that Entries() reflects properties loaded
    /// from elsewhere. Without it, entries would appear empty.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var entries = base.Properties.Properties("Entries");
      if (entries != null) {
        _entryCollection = new EntryCollection(entries);
      }
    }
    #endregion

    #region Properties

    public override string EventName {
      get {
        return "StartEvent";
      }
    }

    /// <summary>
    /// The label is the Event property, or an empty string when it is not set.
    /// </summary>
    public override string GetEventLabel() {
      return Event() ?? "";
    }

    #endregion

    /// <summary>
    /// Property keys used for this event's stored values.
    /// </summary>
    private class Names {
      public const string Event = "Event";
      public const string Step = "Step";
      public const string StartEvent = "StartEvent"; 
      public const string Entries = "Entries";
      }

    public string Event() {
      return base.Properties.String(Names.Event);
    }

    public StartEventEvent Event(string @event) {
      base.Properties.String(Names.Event, @event);
      return this;
    }

    public string Step() {
      return base.Properties.String(Names.Step);
    }

    public StartEventEvent Step(string step) {
      base.Properties.String(Names.Step, step);
      return this;
    }

    /// <summary>
    /// Returns an empty sequence instead of null when no entries exist yet.
    /// </summary>
    public IEnumerable<Entry> Entries() {
      return _entryCollection ?? Enumerable.Empty<Entry>();
    }

    /// <summary>
    /// Creates the "Entries" sub-collection lazily on the first add, so events without entries
    /// store none.
    /// </summary>
    public StartEventEvent Entry(Entry entry) {
      if (_entryCollection == null) {
        _entryCollection = new EntryCollection(Properties.New(Names.Entries));
      }
      _entryCollection.Add(entry);
      return this;
    }

    /// <summary>
    /// Expands each top-level entry through its own AllEntries and concatenates the results in
    /// order.
    /// </summary>
    public IEnumerable<Entry> AllEntries() {
      return this.Entries().SelectMany(o => o.AllEntries());
    }
  }
}
