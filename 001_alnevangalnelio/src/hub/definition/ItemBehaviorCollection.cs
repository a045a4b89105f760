/*
 * Typed collection of item behaviours, each stored property subtree wrapped in an ItemBehavior by
 * the private factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  public class ItemBehaviorCollection : PropertiedCollection<ItemBehavior>
  {
    public ItemBehaviorCollection( string name ) : base( name, createItemBehavior ) { }

    public ItemBehaviorCollection( PropertyCollection properties ) : base( properties, createItemBehavior ) { }

    private static ItemBehavior createItemBehavior( PropertyCollection properties )
    {
      return new ItemBehavior( properties );
    }
  }
}
