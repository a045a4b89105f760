/*
 * An action that works on a set of items, selected by the ItemsPath setting, rather than on one
 * item. Its name, label, app hosts, action, and allowed and denied actors are plain strings in the
 * property collection. It also keeps at most one visibility condition and one enabled condition,
 * each in its own ConditionCollection that is created on first set and rebuilt from stored
 * subtrees in onPropertiesSet. Setters return this for chaining.
 */
using alnevan.galnelio.hub.condition;
using System.Xml.Serialization;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition
{
  public class ItemsAction : Propertied
  {
  public string Name() { return Properties.String(Names.Name); }

  public ItemsAction Name(string name) { Properties.String(Names.Name, name); return this; }

  public string Label() { return Properties.String(Names.Label); }

  public ItemsAction Label(string label) { Properties.String(Names.Label, label); return this; }

  public string AppHosts() { return Properties.String(Names.AppHosts); }

  public ItemsAction AppHosts(string appHosts) { Properties.String(Names.AppHosts, appHosts); return this; }

  public string ItemsPath() { return Properties.String(Names.ItemsPath);  }

  public ItemsAction ItemsPath(string path) { Properties.String(Names.ItemsPath, path); return this;  }

  public string Action() { return Properties.String(Names.Action); }

  public ItemsAction Action(string action) { Properties.String(Names.Action, action); return this; }

  public string Actors() { return Properties.String(Names.Actors); }

  public ItemsAction Actors(string actors) { Properties.String(Names.Actors, actors); return this; }

  public string DenyActors() { return Properties.String(Names.DenyActors); }

  public ItemsAction DenyActors(string denyActors) { Properties.String(Names.DenyActors, denyActors); return this; }

  /// <summary>
  /// The first condition of the collection, or null when none exists.
  /// </summary>
  public Condition VisibleWhen() { return _visibleWhen?.FirstOrDefault(); }

  /// <summary>
  /// The first call creates the "VisibleWhen" subtree; later calls clear it before adding, so each
  /// call replaces the previous condition.
  /// </summary>
  public ItemsAction VisibleWhen(Condition visibleWhen)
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

  public Condition EnabledWhen() { return _enabledWhen?.FirstOrDefault(); }

  /// <summary>
  /// Replaces the enabled condition in the same way, using the "EnabledWhen" subtree.
  /// </summary>
  public ItemsAction EnabledWhen(Condition enabledWhen)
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

    public ItemsAction(string name) : base(name) { }

    public ItemsAction(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Restores both condition collections from loaded properties; a missing subtree leaves that
    /// field unchanged.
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
      public const string Label = "Label";
      public const string Name = "Name";
      public const string ItemsPath = "ItemsPath";
      public const string Action = "Action";
      public const string Actors = "Actors";
      public const string DenyActors = "DenyActors";
      public const string VisibleWhen = "VisibleWhen";
      public const string EnabledWhen = "EnabledWhen";
      public const string AppHosts = "AppHosts";
    }
  }
}
