/*
 * Represents a "TaskReassign" hub event holding a contact entity id, an optional participant task
 * shadow key, a message, a notify-originator flag and a list of entries. Scalar values are read
 * and written directly in the event's property collection through fluent getter/setter pairs,
 * where setters return this for chaining. Entries are wrapped in an EntryCollection that is
 * created lazily on the first add or rebuilt from stored properties. The label comes from the base
 * AppName().
 */
using alnevan.galnelio.property;
using System;
using alnevan.galnelio.hub.directive;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub {
  public class TaskReassignEvent : HubEvent<TaskReassignEvent> {
    #region Fields

    private EntryCollection _entryCollection;
    #endregion

    /// <summary>
    /// Keys under which each value is stored in the property collection.
    /// </summary>
    private static class Names {
      public const string TaskReassignEvent = "TaskReassignEvent";
      public const string ContactEntityId = "ContactEntityId";
      public const string Entries = "Entries";
      public const string Message = "Message";
      public const string NotifyOriginator = "NotifyOriginator";
      public const string ParticipantTaskShadowKey = "ParticipantTaskShadowKey";
    }

    #region Constructors

    public TaskReassignEvent() : base("TaskReassignEvent") {
    }

    public TaskReassignEvent(HubPath hubPath) : base("TaskReassignEvent", hubPath) {
    }

    public TaskReassignEvent(PropertyCollection properties) : base(properties) {
    }

    #endregion

    #region Properties

    public override string EventName {
      get {
        return "TaskReassign";
      }
    }
    public long ContactEntityId() {
      return base.Properties.Long(Names.ContactEntityId);
    }

    public TaskReassignEvent ContactEntityId(long contactEntityId) {
      base.Properties.Long(Names.ContactEntityId, contactEntityId);
      return this;
    }

    /// <summary>
    /// Yields null when no key is stored, so callers can tell an absent key from any Guid value.
    /// </summary>
    public Guid? ParticipantTaskShadowKey() {
      return base.Properties.GuidOrDefault(Names.ParticipantTaskShadowKey, default(Guid?));
    }

    public TaskReassignEvent ParticipantTaskShadowKey(Guid participantTaskShadowKey) {
      base.Properties.Guid(Names.ParticipantTaskShadowKey, participantTaskShadowKey);
      return this;
    }

    /// <summary>
    /// An empty sequence stands in for a missing collection, so callers need no null check.
    /// </summary>
    public IEnumerable<Entry> Entries() {
      return _entryCollection ?? Enumerable.Empty<Entry>();
    }

    /// <summary>
    /// Creates the "Entries" sub-collection on first use and then appends. Repeated calls add to
    /// the same collection.
    /// </summary>
    public TaskReassignEvent Entry(Entry entry) {
      if (_entryCollection == null) {
        _entryCollection = new EntryCollection(Properties.New(Names.Entries));
      }
      _entryCollection.Add(entry);
      return this;
    }

    /// <summary>
    /// Flattens nested entries by concatenating each entry's AllEntries in order.
    /// </summary>
    public IEnumerable<Entry> AllEntries() {
      return this.Entries().SelectMany(o => o.AllEntries());
    }

    public string Message() {
      return base.Properties.String(Names.Message);
    }

    public TaskReassignEvent Message(string message) {
      base.Properties.String(Names.Message, message);
      return this;
    }

    /// <summary>
    /// Reads false when the flag is absent. The trailing ?? false also covers a null coming back
    /// from BoolOrDefault.
    /// </summary>
    public bool NotifyOriginator() {
      return base.Properties.BoolOrDefault(Names.NotifyOriginator, false) ?? false;
    }

    public TaskReassignEvent NotifyOriginator(bool notifyOriginator) {
      base.Properties.Bool(Names.NotifyOriginator, notifyOriginator);
      return this;
    }
     #endregion

    #region Methods

    /// <summary>
    /// Uses the AppName() inherited from the base event, falling back to an empty string.
    /// </summary>
    public override string GetEventLabel() {
      return AppName() ?? "";
    }
    #endregion


    #region Overrides

    /// <summary>
    /// Restores the entry wrapper from a stored "Entries" sub-collection. If none is stored, the
    /// wrapper stays as it was.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var entries = base.Properties.Properties(Names.Entries);
      if (entries != null) {
        _entryCollection = new EntryCollection(entries);
      }
    }
    #endregion
  }
}
