/*
 * Base class for actions offered on a single item. Each action keeps its name, label, app hosts,
 * allowed and denied actors, and action list as strings in its property collection. It also holds
 * at most one visibility condition and one enabled condition, each in its own ConditionCollection
 * under a named subtree. Setters return this, so calls can be chained. Subclasses add their own
 * settings on top.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{


  [Bindable(true)]
  public abstract class ItemAction : Propertied
  {
    /// <summary>
    /// The editor attribute sets the default actor to everyone for allowed actors and to none for
    /// denied actors.
    /// </summary>
    [Bindable(true)]
    [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
    public string Actors() { return Properties.String(Names.Actors); }

    public ItemAction Actors(string actors) { Properties.String(Names.Actors, actors); return this; }

    [Bindable(true)]
    [ActorsEditor(ActorsEditorAttribute.DefaultActor.None)]
    public string DenyActors() { return Properties.String(Names.DenyActors); }

    public ItemAction DenyActors(string denyActors) { Properties.String(Names.DenyActors, denyActors); return this; }


    [Bindable(true)]
    public string Name() { return Properties.String(Names.Name); }

    public ItemAction Name(string name) { Properties.String(Names.Name, name); return this; }

    [Bindable(true)]
    [LabelEditor]
    public string Label() { return Properties.String(Names.Label); }

    public ItemAction Label(string label) { Properties.String(Names.Label, label); return this; }

    [Bindable(true)]
    public string AppHosts() { return Properties.String(Names.AppHosts); }

    public ItemAction AppHosts(string appHosts) { Properties.String(Names.AppHosts, appHosts); return this; }

    /// <summary>
    /// Returns the first condition of the collection, or null when no condition was ever set or
    /// loaded.
    /// </summary>
    [Bindable(true)]
    public Condition VisibleWhen() { return _visibleWhen?.FirstOrDefault(); }

    /// <summary>
    /// Replaces rather than appends: the first call creates the "VisibleWhen" subtree, and later
    /// calls clear it, so only the latest condition remains.
    /// </summary>
    public ItemAction VisibleWhen(Condition visibleWhen)
    {
      if (_visibleWhen == null) {
        _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
      }
      else {
        _visibleWhen.Clear();
      }
      _visibleWhen.Add(visibleWhen);
      return this;
    }

    [Bindable(true)]
    public Condition EnabledWhen() { return _enabledWhen?.FirstOrDefault(); }

    /// <summary>
    /// Same replace behaviour as VisibleWhen, using the "EnabledWhen" subtree.
    /// </summary>
    public ItemAction EnabledWhen(Condition enabledWhen)
    {
      if (_enabledWhen == null) {
        _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
      }
      else {
        _enabledWhen.Clear();
      }
      _enabledWhen.Add(enabledWhen);
      return this;
    }

    /// <summary>
    /// Actions can be set as one string or as a sequence; both overloads write the "Actions" key,
    /// and the getter reads it back as a sequence.
    /// </summary>
    [Bindable(true)]
    public ItemAction Actions(string actions) { Properties.String("Actions", actions); return this; }

    public ItemAction Actions(IEnumerable<string> actions) { Properties.Strings("Actions", actions); return this; }

    public IEnumerable<string> Actions() { return Properties.Strings("Actions"); }

    public ItemAction(string name) : base(name) {}

    public ItemAction(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// When properties are loaded, rebuilds the condition collections from any stored subtrees so
    /// the getters see the loaded conditions.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      var visibleWhenProperties = Properties.Properties( Names.VisibleWhen );
      if (visibleWhenProperties != null) {
        _visibleWhen = new ConditionCollection( visibleWhenProperties );
      }

      var enabledWhenProperties = Properties.Properties( Names.EnabledWhen );
      if (enabledWhenProperties != null) {
        _enabledWhen = new ConditionCollection( enabledWhenProperties );
      }
    }

    protected ConditionCollection _visibleWhen;
    protected ConditionCollection _enabledWhen;

    private static class Names
    {
      public const string Actors = "Actors";
      public const string DenyActors = "DenyActors";
      public const string Label = "Label";
      public const string Name = "Name";
      public const string VisibleWhen = "VisibleWhen";
      public const string EnabledWhen = "EnabledWhen";
      public const string AppHosts = "AppHosts";
    }
  }
}
