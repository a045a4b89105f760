/*
 * Describes an entity-level event definition whose data lives in a property collection: a name, a
 * supplement action, and ordered lists of source and target events. The two lists are built lazily
 * as nested property collections under "Sources" and "Targets" when the first item is added. They
 * are rebuilt from those same nested collections when properties are assigned, so stored
 * definitions round-trip. EntityDefEntityEventCollection builds items from property collections
 * through a static factory.
 */
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.hub.entityevents {
  public class EntityDefEntityEvent: Propertied {
    internal static class Names {
      public const string EntityEvent = "EntityEvent";
      public const string Targets = "Targets";
      public const string Sources = "Sources";
      public const string Name = "Name";
    }

    /// <summary>
    /// Both remain null until an item is added or stored properties contain the matching section.
    /// Readers get an empty ordered list meanwhile.
    /// </summary>
    private SourceEntityEventCollection _sourceEntityEvents;
    private TargetEntityEventCollection _targetEntityEvents;

    public EntityDefEntityEvent(string name): base(name) {

    }

    public EntityDefEntityEvent(PropertyCollection properties): base(properties) {

    }

    public string Name() {
      return Properties.String(Names.Name);
    }

    public EntityDefEntityEvent Name(string name) {
      Properties.String(Names.Name, name);
      return this;
    }

    /// <summary>
    /// Stored as the enum's name string and parsed back; when the value is absent, None is
    /// returned.
    /// </summary>
    public SupplementAction SupplementAction() {
      return Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
    }

    public EntityDefEntityEvent SupplementAction(SupplementAction action) {
      Properties.String("SupplementAction", action.ToString());
      return this;
    }

    public EntityDefEntityEvent Source(SourceEntityEvent sourceEntityEvent) {
      createSourceEntityEvents();
      _sourceEntityEvents.Add(sourceEntityEvent);
      return this;
    }

    public EntityDefEntityEvent RemoveSource(SourceEntityEvent sourceEntityEvent) {
      _sourceEntityEvents.Remove(sourceEntityEvent);
      return this;
    }

    public IOrdered<SourceEntityEvent> Sources() {
      return _sourceEntityEvents ?? OrderedHelper<SourceEntityEvent>.Empty;
    }

    private void createSourceEntityEvents() {
      if(_sourceEntityEvents == null) {
        // Creates the nested "Sources" property collection only on the first add, so definitions
        // without sources carry no empty section.
        _sourceEntityEvents = new SourceEntityEventCollection(Properties.New(Names.Sources));
      }
    }

    public EntityDefEntityEvent Target(TargetEntityEvent targetEntityEvent) {
      createTargetEntityEvents();
      _targetEntityEvents.Add(targetEntityEvent);
      return this;
    }

    public EntityDefEntityEvent RemoveTarget(TargetEntityEvent targetEntityEvent) {
      _targetEntityEvents.Remove(targetEntityEvent);
      return this;
    }

    public IOrdered<TargetEntityEvent> Targets() {
      return _targetEntityEvents ?? OrderedHelper<TargetEntityEvent>.Empty;
    }

    private void createTargetEntityEvents() {
      if(_targetEntityEvents == null) {
        _targetEntityEvents = new TargetEntityEventCollection(Properties.New(Names.Targets));
      }
    }

    /// <summary>
    /// Reattaches the typed wrappers to any stored Sources and Targets sections after properties
    /// are assigned; missing sections leave the fields as they were.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      PropertyCollection sources = Properties.Properties(Names.Sources);
      if(sources != null) {
        _sourceEntityEvents = new SourceEntityEventCollection(sources);
      }

      PropertyCollection targets = Properties.Properties(Names.Targets);
      if(targets != null) {
        _targetEntityEvents = new TargetEntityEventCollection(targets);
      }
    }
  }

  public class EntityDefEntityEventCollection: PropertiedCollection<EntityDefEntityEvent> {
    public EntityDefEntityEventCollection(string name) : base(name, createEntityDefEvent) { }
    public EntityDefEntityEventCollection(PropertyCollection properties) : base(properties, createEntityDefEvent) { }

    /// <summary>
    /// Factory passed to the base collection so each stored property collection becomes an
    /// EntityDefEntityEvent.
    /// </summary>
    private static EntityDefEntityEvent createEntityDefEvent(PropertyCollection properties) {
      return new EntityDefEntityEvent(properties);
    }
  }
}
