/*
 * Serializes a UI Event. Reading takes Ref, the SourceAction and EventCompleteAction through
 * ActionLoader's parent-element helpers, each TargetAction child through TargetActionLoader, an
 * optional Where condition list, and the ParentScope, ParentTaget and ActionExecutionMode values.
 * Writing emits the same pieces in a different order, with Where before TargetActions and the
 * complete action last. Reading looks each piece up by name, so that order does not affect it.
 */
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public class EventLoader : AppResourceLoaderBase<Event> {
  public EventLoader() : base("Event", "Events") {}

  protected override void createFromXml(XElement eventXml, Event uiEvent) {
    base.createFromXml(eventXml, uiEvent);
    uiEvent.Ref = eventXml.GetString("Ref");
    var loader  = new ActionLoader();
    // One ActionLoader is reused for both SourceAction and EventCompleteAction. The name passed
    // with eventXml selects which of the two is read.
    uiEvent.SourceAction              = loader.CreateFromParentXml(eventXml, "SourceAction");
    var targetActionsXml              = eventXml.Element("TargetActions");
    if (targetActionsXml != null) {
      var targetActionLoader          = new TargetActionLoader();
      // Items are added to the existing TargetActions collection in document order rather than
      // replacing it. The Event must therefore already hold a non-null collection.
      foreach (var item in targetActionsXml.Elements("TargetAction")) {
        uiEvent.TargetActions.Add(targetActionLoader.CreateFromXml(item));
      }
    }
    var whereXml                      = eventXml.Element("Where");
    if (whereXml != null) {
      var conditionalLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
      uiEvent.Where = conditionalLoader.CreateListFromXml(whereXml);
    }
    uiEvent.ParentScope               = eventXml.GetEnum("ParentScope",          TargetType.Default);
    // The key ParentTaget is spelled the same way here and in createXml, which keeps the value on
    // a round trip. Changing only one of the two would lose it.
    uiEvent.ParentTarget              = eventXml.GetString("ParentTaget");
    uiEvent.ActionExecutionMode       = eventXml.GetEnum("ActionExecutionMode",  ActionExecutionMode.Default);
    uiEvent.EventCompleteAction       = loader.CreateFromParentXml(eventXml, "EventCompleteAction");
  }

  protected override void createXml(Event uiEvent, XElement eventXml) {
    base.createXml(uiEvent, eventXml);
    var loader                        = new ActionLoader();
    eventXml.SetValue("Ref",           uiEvent.Ref);
    if (uiEvent.SourceAction != null) {
      eventXml.Add(loader.CreateXml(uiEvent.SourceAction, "SourceAction"));
    }
    // The TargetActions element is built even when the collection is empty, so every written event
    // carries it. It is attached later, after the scalar values.
    var targetActionsXml              = new XElement("TargetActions");
    var targetActionLoader            = new TargetActionLoader();
    foreach (var item in uiEvent.TargetActions) {
      targetActionsXml.Add(targetActionLoader.CreateXml(item));
    }
    if (uiEvent.Where != null && uiEvent.Where.Count > 0) {
      var conditionalLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
      eventXml.Add(conditionalLoader.CreateXmlFromList(uiEvent.Where, "Where"));
    }
    // ParentScope and its Default are passed as their interpolated enum text rather than as enum
    // values.
    eventXml.SetValue("ParentScope",           $"{uiEvent.ParentScope}", $"{TargetType.Default}");
    eventXml.SetValue("ParentTaget",          uiEvent.ParentTarget);
    eventXml.SetValue("ActionExecutionMode",  uiEvent.ActionExecutionMode);
    eventXml.Add(targetActionsXml);
    if (uiEvent.EventCompleteAction != null) {
      loader.CreateInParentXml(eventXml, uiEvent.EventCompleteAction, "EventCompleteAction"); ;
    }
  }
}
