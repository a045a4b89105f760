/*
 * Defines a tree selection field with a none-option flag, a parent path and an items source. The
 * items source is held both as a cached ItemsSource object and as a child collection in the
 * properties. Setting it updates both, and onPropertiesSet rebuilds the cache from the stored
 * properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TreeSelect : Field<TreeSelect>
  {
    /// <summary>
    /// Cached wrapper around the ItemsSource child collection; null until it is set or loaded.
    /// </summary>
    private ItemsSource _itemsSource;

    [Bindable(true)]
    public bool IsNoneEnabled()
    {
      // An unset key reads as false.
      return Properties.BoolOrDefault(Names.IsNoneEnabled) ?? false;
    }

    public TreeSelect IsNoneEnabled(bool isNoneEnabled)
    {
      Properties.Bool(Names.IsNoneEnabled, isNoneEnabled);
      return this;
    }

    [Bindable(true)]
    public ItemsSource ItemsSource()
    {
      // Nothing is created lazily here: the result is null when no source was set or loaded.
      return _itemsSource;
    }

    public TreeSelect ItemsSource(ItemsSource itemsSource)
    {
      _itemsSource = itemsSource;
      // A null source passes null in place of a collection.
      Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
      return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string ParentPath()
    {
      // The PathEditor attribute marks this string for path editing.
      return Properties.String(Names.ParentPath);
    }

    public TreeSelect ParentPath(string parentPath)
    {
      Properties.String(Names.ParentPath, parentPath);
      return this;
    }

    #region Property

    public override string Type
    {
      get { return Names.TreeSelect; }
    }

    #endregion

    public TreeSelect() : base(Names.TreeSelect)
    {
    }

    public TreeSelect(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var itemsSource = Properties.Properties(Names.ItemsSource);
      if (itemsSource != null)
      {
        // When the key is missing, the cached source keeps whatever it held before.
        _itemsSource = new ItemsSource(itemsSource);
      }
    }

    public static class Names
    {
      public const string TreeSelect = "TreeSelect";
      public const string IsNoneEnabled = "IsNoneEnabled";
      public const string ItemsSource = "ItemsSource";
      public const string ParentPath = "ParentPath";
    }
  }
}
