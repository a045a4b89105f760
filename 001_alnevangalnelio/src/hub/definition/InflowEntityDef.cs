/*
 * One inflow entry: a name, the name of the hub definition to run as a sub-process, and the step
 * to start it at, all stored as strings in a property collection named "InflowEntityDef".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  /// <summary>
  /// This class defines an InflowEntityDef which specifies the name of 
  /// sub-process to run for each entity in the applicable entity collection.
  /// </summary>
  public class InflowEntityDef : Propertied
  {
    /// <summary>
    /// Starts a fresh property collection under the "InflowEntityDef" name.
    /// </summary>
    public InflowEntityDef() : base( Names.InflowEntityDef) { }

    /// <summary>
    /// Wraps existing properties, as the collection factory does when loading.
    /// </summary>
    public InflowEntityDef( PropertyCollection properties ) : base( properties ) { }

    public string Name()
    {
      return Properties.String( Names.Name );
    }

    public InflowEntityDef Name( string name )
    {
      Properties.String( Names.Name, name );
      return this;
    }

    public string HubDefName()
    {
      return Properties.String( Names.HubDefName );
    }

    public InflowEntityDef HubDefName( string hubDefName )
    {
      Properties.String( Names.HubDefName, hubDefName );
      return this;
    }

    public string StartStep()
    {
      return Properties.String( Names.StartStep );
    }

    public InflowEntityDef StartStep( string startStep )
    {
      Properties.String( Names.StartStep, startStep );
      return this;
    }

    private static class Names
    {
      public const string InflowEntityDef = "InflowEntityDef";
      public const string Name = "Name";
      public const string HubDefName = "HubDefName";
      public const string StartStep = "StartStep";
    }
  }
}
