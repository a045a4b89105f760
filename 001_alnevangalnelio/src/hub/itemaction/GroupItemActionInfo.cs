/*
 * Item action that groups child item actions in an ItemActionInfoCollection stored under the
 * "ItemActions" key. The collection is created on the first add and rebuilt from stored properties
 * in onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
  public class GroupItemActionInfo : ItemActionInfo
  {
    private ItemActionInfoCollection _itemActions;

    public GroupItemActionInfo() : base("GroupItemActionInfo")
    {
    }

    public GroupItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    public IOrdered<ItemActionInfo> ItemActions()
    {
      // Returns a shared empty ordered list instead of null while there are no children yet.
      return _itemActions ?? OrderedHelper<ItemActionInfo>.Empty;
    }

    public GroupItemActionInfo ItemAction(ItemActionInfo itemActionInfo)
    {
      createItemActions();
      _itemActions.Add(itemActionInfo);
      return this;
    }

    private void createItemActions()
    {
      if (_itemActions == null)
      {
        // Children are written into a sub-collection made by Properties.New under "ItemActions",
        // the same key onPropertiesSet reads back.
        _itemActions = new ItemActionInfoCollection(Properties.New("ItemActions"));
      }
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var itemActionCollectionProperties = Properties.Properties("ItemActions");
      if (itemActionCollectionProperties != null)
      {
        _itemActions = new ItemActionInfoCollection(itemActionCollectionProperties);
      }
    }

  }
}
