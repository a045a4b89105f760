/*
 * Base type for actions offered on a single item. Its property collection holds a name, a label, a
 * host string, action strings and two optional conditions. The visible and enabled conditions are
 * each cached as a ConditionCollection over a sub-collection. Setters create that sub-collection
 * on first use, and onPropertiesSet rebuilds both caches from stored properties. Subclasses add
 * their own keys and override onPropertiesSet, calling this version first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
  public class ItemActionInfo : Propertied
  {
    /// <summary>
    /// Both condition fields are null until a condition is set or loaded; through the setters each
    /// holds at most one condition.
    /// </summary>
    protected ConditionCollection _visibleWhen;
    protected ConditionCollection _enabledWhen;

    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public ItemActionInfo Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    public string AppHosts()
    {
      return Properties.String(Names.AppHosts);
    }

    public ItemActionInfo AppHosts(string appHosts)
    {
      Properties.String(Names.AppHosts, appHosts);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }

    public ItemActionInfo Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public IEnumerable<string> Actions()
    {
      // Both Actions setters write the "Actions" key: one as a single string, one as a list.
      return Properties.Strings("Actions", false);
    }
    
    public ItemActionInfo Actions(string actions)
    {
      Properties.String("Actions", actions);
      return this;
    }

    public ItemActionInfo Actions(IEnumerable<string> actions)
    {
      Properties.Strings("Actions", actions, false);
      return this;
    }

    /// <summary>
    /// Passes each condition collection that exists to the callback, enabled first and visible
    /// second, with the same entity data.
    /// </summary>
    public void AssuageConditions(EntityData entityData, Action<EntityData, IOrdered<Condition>, bool> onAssuage)
    {
      if (_enabledWhen != null)
      {
        onAssuage(entityData, _enabledWhen, true);
      }
      if (_visibleWhen != null)
      {
        onAssuage(entityData, _visibleWhen, true);
      }
    }

    public Condition VisibleWhen()
    {
      // Returns only the first condition, or null when none was set.
      return _visibleWhen?.FirstOrDefault();
    }

    public ItemActionInfo VisibleWhen(Condition visibleWhen)
    {
      if (_visibleWhen == null)
      {
        _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
      }
      else
      {
        // Clearing the reused collection makes the setter replace the old condition rather than
        // add another; passing null leaves it empty.
        _visibleWhen.Clear();
      }
      if (visibleWhen != null)
      {
        _visibleWhen.Add(visibleWhen);
      }
      return this;
    }

    public Condition EnabledWhen()
    {
      return _enabledWhen?.FirstOrDefault();
    }

    public ItemActionInfo EnabledWhen(Condition enabledWhen)
    {
      if (_enabledWhen == null)
      {
        _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
      }
      else
      {
        _enabledWhen.Clear();
      }
      if (enabledWhen != null)
      {
        _enabledWhen.Add(enabledWhen);
      }
      return this;
    }

    public ItemActionInfo() : base(Names.ItemActionInfo)
    {
    }

    /// <summary>
    /// Lets subclasses pass their own type name, which the collection factory switches on.
    /// </summary>
    public ItemActionInfo(string name) : base(name)
    {
    }

    public ItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var visibleWhenProperties = Properties.Properties(Names.VisibleWhen);
      if (visibleWhenProperties != null)
      {
        _visibleWhen = new ConditionCollection(visibleWhenProperties);
      }
      var enabledWhenProperties = Properties.Properties(Names.EnabledWhen);
      if (enabledWhenProperties != null)
      {
        _enabledWhen = new ConditionCollection(enabledWhenProperties);
      }
    }

    private static class Names
    {
      public const string ItemActionInfo = "ItemActionInfo";
      public const string Name = "Name";
      public const string Label = "Label";
      public const string VisibleWhen = "VisibleWhen";
      public const string EnabledWhen = "EnabledWhen";
      public const string AppHosts = "AppHosts";
    }
  }
}
