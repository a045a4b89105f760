using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  /// <summary>
  /// Collection of ItemBehavior entries; every stored entry is wrapped as an ItemBehavior.
  /// </summary>
  public class ItemBehaviorCollection : PropertiedCollection<ItemBehavior>
  {
    public ItemBehaviorCollection( string name ) : base( name, createSubbing ) { }

    public ItemBehaviorCollection( PropertyCollection properties ) : base( properties, createSubbing ) { }

    private static ItemBehavior createSubbing( PropertyCollection properties )
    {
      return new ItemBehavior( properties );
    }
  }
}
