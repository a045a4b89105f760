/*
 * Holds the inflow settings of a hub definition as an ordered list of InflowEntityDef entries
 * under an "EntityDefs" property subtree. The subtree and its wrapper collection are created
 * lazily on the first add, or rebuilt by onPropertiesSet when loaded properties already contain
 * one.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{

  /// <summary>
  /// This class defines the inflow settings for a workflow definition.
  /// </summary>
  public class Inflow : Propertied
  {

    public Inflow() : base( Names.Inflow ) { }
    public Inflow( PropertyCollection properties ) : base( properties ) { }
    /// <summary>
    /// Copy constructor: wraps a new PropertyCollection built from the source's properties.
    /// </summary>
    public Inflow( Inflow inflow ) : base( new PropertyCollection( inflow.Properties ) ) { }

    public Inflow InflowEntityDef( InflowEntityDef inflowEntityDef )
    {
      // Makes sure the "EntityDefs" subtree exists before the first add.
      createEntityDefs();
      _inflowEntityDefs.Add( inflowEntityDef );
      return this;
    }

    public Inflow RemoveInflowEntityDef( InflowEntityDef inflowEntityDef )
    {
      // Removing when nothing was ever added does nothing.
      _inflowEntityDefs?.Remove( inflowEntityDef );
      return this;
    }

    public IOrdered<InflowEntityDef> InflowEntityDefs()
    {
      // With no entries yet, hands back a shared empty ordered list instead of null.
      return _inflowEntityDefs ?? (IOrdered<InflowEntityDef>)OrderedHelper<InflowEntityDef>.Empty;
    }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      var entityDefProperties = Properties.Properties( Names.EntityDefs );

      if (entityDefProperties != null) {
        _inflowEntityDefs = new InflowEntityDefCollection( entityDefProperties );
      }
    }

    private void createEntityDefs() {
      if (_inflowEntityDefs == null) {
        _inflowEntityDefs = new InflowEntityDefCollection( Properties.New( Names.EntityDefs ) );
      }
    }

    private InflowEntityDefCollection _inflowEntityDefs;
    
    private static class Names
    {
      public const string Inflow = "Inflow";

      public const string EntityDefs = "EntityDefs";
    }
  }
}
