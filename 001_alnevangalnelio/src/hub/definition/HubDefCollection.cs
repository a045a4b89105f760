/*
 * Typed collection of hub definitions: each stored property subtree is turned into a HubDef by the
 * createHubDef factory passed to the base collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition {

  public class HubDefCollection : PropertiedCollection<HubDef>
  {
    public HubDefCollection( string collectionName ) : base( collectionName, createHubDef ) { }

    public HubDefCollection( PropertyCollection properties ) : base( properties, createHubDef ) { }

    internal static HubDef createHubDef( PropertyCollection properties ) {
      return new HubDef( properties );
    }
  }
}
