/*
 * Process-map behavior named "Distribution" with no settings of its own; its IBuild.Prepare does
 * nothing.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.process.behavior
{
  [Bindable(true)]
  public class DistributionBehavior : ProcessMapBehavior, IBuild
  {
    private static class Names
    {
      public const string Distribution = "Distribution";
    }

    /// <summary>
    /// "Distribution" is the name ProcessMapBehaviorCollection matches to rebuild this type.
    /// </summary>
    public DistributionBehavior() : base(Names.Distribution) { }

    public DistributionBehavior(PropertyCollection properties) : base(properties) { }

    void IBuild.Prepare()
    {
    }
  }
}
