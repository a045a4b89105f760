/*
 * Abstract base for process-map behaviors, plus a collection named "Behaviors" by default that
 * turns each stored property collection into a concrete behavior according to its PropertyName.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.process.behavior
{
  public abstract class ProcessMapBehavior : Propertied
  {
    public ProcessMapBehavior(string name) : base(name) { }

    public ProcessMapBehavior(PropertyCollection properties) : base(properties) { }
  }

  public class ProcessMapBehaviorCollection : PropertiedCollection<ProcessMapBehavior>
  {
    private static class Names
    {
      public const string Behaviors = "Behaviors";
    }

    public ProcessMapBehaviorCollection() : base(Names.Behaviors, createBehavior) { }

    public ProcessMapBehaviorCollection(PropertyCollection properties) : base(properties, createBehavior) { }

    /// <summary>
    /// DesignReviewSet and Distribution are the two names recognised. A new behavior needs a case
    /// here that matches its constructor name, or loading it yields null.
    /// </summary>
    private static ProcessMapBehavior createBehavior(PropertyCollection properties)
    {
      var name = properties.PropertyName;

      switch (name)
      {
        case "DesignReviewSet":

          return new DesignReviewSetBehavior(properties);

        case "Distribution":

          return new DistributionBehavior(properties);
      }

      return null;
    }
  }
}
