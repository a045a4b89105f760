/*
 * Routes items to a sub-process: it names the hub definition to run, the step to start at and a
 * path, and may hold one condition that decides when it applies. The condition lives in a
 * ConditionCollection under a "Condition" subtree, created on first set or rebuilt by
 * onPropertiesSet from loaded properties.
 */
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  /// <summary>
  /// This class defines an ItemBehaviorCondition which specifies the name of a subprocess
  /// to run for items based upon a business rule group
  /// </summary>
  public class ItemBehavior : Propertied
  {
    public Condition Condition()
    {
      // Null when no condition has been set or loaded, or when null was last set.
      return _conditions?.FirstOrDefault();
    }

    /// <summary>
    /// Each call empties the stored conditions first, so at most one remains; passing null keeps
    /// the subtree but leaves it empty, and the getter then returns null.
    /// </summary>
    public ItemBehavior Condition( Condition condition )
    {
      if (_conditions == null) {
        _conditions = new ConditionCollection(Properties.New(Names.Condition));
      }
      else {
        _conditions.Clear();
      }

      if (condition != null) {
        _conditions.Add( condition );
      }
      
      return this;
    }

    public ItemBehavior() : base( Names.ItemBehavior ) { }

    public ItemBehavior( PropertyCollection properties ) : base( properties ) { }

    public string HubDef()
    {
      return Properties.String( Names.HubDef );
    }

    public ItemBehavior HubDef( string hubDef )
    {
      Properties.String( Names.HubDef, hubDef );
      return this;
    }

    public string StartStep()
    {
      return Properties.String( Names.StartStep );
    }

    public ItemBehavior StartStep( string startStep )
    {
      Properties.String( Names.StartStep, startStep );
      return this;
    }

    public string Path()
    {
      return Properties.String( Names.Path );
    }

    public ItemBehavior Path( string path )
    {
      Properties.String( Names.Path, path );
      return this;
    }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();

      // A loaded "Condition" subtree replaces the cached collection; without one the cache is
      // kept.
      var conditionProperties = Properties.Properties( Names.Condition );
      if (conditionProperties != null) {
        _conditions = new ConditionCollection( conditionProperties );
      }
    }

    private ConditionCollection _conditions;

    private static class Names
    {
      public const string ItemBehavior = "ItemBehavior";
      public const string HubDef = "HubDef";
      public const string StartStep = "StartStep";
      public const string Path = "Path";
      public const string Condition = "Condition";
    }
  }
}
