using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {
  /// <summary>
  /// This class wraps up a list of itemsactions that are applicable for all
  /// item list actions in a workflow step
  /// </summary>
  public class ItemsActionCollection : PropertiedCollection<ItemsAction>
  {
    public ItemsActionCollection() : base( Names.ItemsActions, createItemAction ) { }

    public ItemsActionCollection( PropertyCollection properties ) : base( properties, createItemAction ) { }

    /// <summary>
    /// Both "ProcessItemsAction" and "ProcessItems" build a ProcessItemsAction; any other name
    /// yields null.
    /// </summary>
    private static ItemsAction createItemAction( PropertyCollection properties ) {
      switch (properties.PropertyName) {
        case "ProcessItemsAction":
        case "ProcessItems":
          return new ProcessItemsAction( properties );
        default:
          return null;
      }
    }

    private static class Names
    {
      public const string ItemsActions = "ItemsActions";
    }
  }
}
