/*
 * Item action that opens an item in a given view, with an action and path, all stored as strings.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
  [Bindable(true)]
  public class ItemViewItemAction : ItemAction
  {
    public static class Names
    {
      /// <summary>
      /// "Item" is the property name ItemActionCollection maps to this class when loading.
      /// </summary>
      public const string ItemView = "Item";
      public const string View = "View";
      public const string Action = "Action";
      public const string Path = "Path";
    }

    [Bindable(true)]
    public string View() { return Properties.String(Names.View); }

    public ItemViewItemAction View(string view) { Properties.String(Names.View, view); return this; }

    [Bindable(true)]
    public string Action() { return Properties.String(Names.Action); }

    public ItemViewItemAction Action(string action) { Properties.String(Names.Action, action); return this; }

    [Bindable(true)]
    public string Path() { return Properties.String(Names.Path); }

    public ItemViewItemAction Path(string path) { Properties.String(Names.Path, path); return this; }

    public ItemViewItemAction() : base(Names.ItemView) { }

    public ItemViewItemAction(PropertyCollection properties) : base(properties) { }
  }
}
