/*
 * Collection of items actions whose factory knows a single stored type name,
 * "ProcessItemsActionInfo"; every other PropertyName gives null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemsaction
{
  public class ItemsActionInfoCollection : PropertiedCollection<ItemsActionInfo>
  {
    /// <summary>
    /// An empty collection created here is named "ItemsActionInfos".
    /// </summary>
    public ItemsActionInfoCollection() : base(Names.ItemsActionInfos, createItemAction)
    {
    }

    public ItemsActionInfoCollection(PropertyCollection properties) : base(properties, createItemAction)
    {
    }

    private static ItemsActionInfo createItemAction(PropertyCollection properties)
    {
      if (properties.PropertyName == "ProcessItemsActionInfo")
      {
        return new ProcessItemsActionInfo(properties);
      }
      return null;
    }

    private static class Names
    {
      public const string ItemsActionInfos = "ItemsActionInfos";
    }
  }
}
