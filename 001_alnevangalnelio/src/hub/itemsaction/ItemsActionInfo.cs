/*
 * Base type for actions tied to an items path. It stores a name, label, host string and items path
 * as strings, plus an optional enabled condition. The condition is cached as a ConditionCollection
 * over an "EnabledWhen" sub-collection, created by the setter on first use and rebuilt from stored
 * properties in onPropertiesSet. Subclasses such as ProcessItemsActionInfo supply the type name
 * through the constructor.
 */
using System.Linq;

using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemsaction
{
  public class ItemsActionInfo : Propertied
  {
    /// <summary>
    /// Null until a condition is set or loaded.
    /// </summary>
    protected ConditionCollection _enabledWhen;

    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public ItemsActionInfo Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    public string Label()
    {
      return Properties.String(Names.Label);
    }
    
    public ItemsActionInfo Label(string label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    public string AppHosts()
    {
      return Properties.String(Names.AppHosts);
    }

    public ItemsActionInfo AppHosts(string appHosts)
    {
      Properties.String(Names.AppHosts, appHosts);
      return this;
    }

    public string ItemsPath()
    {
      return Properties.String(Names.ItemsPath);
    }
    
    public ItemsActionInfo ItemsPath(string path)
    {
      Properties.String(Names.ItemsPath, path);
      return this;
    }

    public Condition EnabledWhen()
    {
      // Returns only the first stored condition, or null when there is none.
      return _enabledWhen?.FirstOrDefault();
    }

    public ItemsActionInfo EnabledWhen(Condition enabledWhen)
    {
      if (_enabledWhen == null)
      {
        _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
      }
      else
      {
        // Clearing before the add keeps one condition from the setter, replacing any earlier one.
        _enabledWhen.Clear();
      }
      _enabledWhen.Add(enabledWhen);
      return this;
    }

    public ItemsActionInfo(string name) : base(name)
    {
    }

    public ItemsActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var enabledWhenProperties = Properties.Properties(Names.EnabledWhen);
      if (enabledWhenProperties != null)
      {
        _enabledWhen = new ConditionCollection(enabledWhenProperties);
      }
    }

    private static class Names
    {
      public const string Label = "Label";
      public const string Name = "Name";
      public const string ItemsPath = "ItemsPath";
      public const string EnabledWhen = "EnabledWhen";
      public const string AppHosts = "AppHosts";
    }
  }
}
