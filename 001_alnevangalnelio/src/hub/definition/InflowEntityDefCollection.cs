/*
 * Typed collection of inflow entries: every stored property subtree becomes an InflowEntityDef
 * through the private factory handed to the base class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  public class InflowEntityDefCollection : PropertiedCollection<InflowEntityDef>
  {
    public InflowEntityDefCollection( string collectionName ) : base( collectionName, createInflowEntityDef ) { }

    public InflowEntityDefCollection( PropertyCollection properties ) : base( properties, createInflowEntityDef ) {}

    private static InflowEntityDef createInflowEntityDef( PropertyCollection properties ) {
      return new InflowEntityDef( properties );
    }


  }
}
