/*
 * Process-map behavior named "DesignReviewSet" that holds a WorkflowItems string, with a getter
 * and a chainable setter over the same key.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.process.behavior
{
  [Bindable(true)]
  public class DesignReviewSetBehavior : ProcessMapBehavior, IBuild
  {
    private static class Names
    {
      public const string DesignReviewSet = "DesignReviewSet";

      public const string WorkflowItems = "WorkflowItems";
    }

    [Bindable(true)]
    public string WorkflowItems() => Properties.String(Names.WorkflowItems);

    public DesignReviewSetBehavior WorkflowItems(string workflowItems)
    {
      Properties.String(Names.WorkflowItems, workflowItems);
      return this;
    }

    /// <summary>
    /// This name is the key ProcessMapBehaviorCollection switches on to recreate this class.
    /// </summary>
    public DesignReviewSetBehavior() : base(Names.DesignReviewSet) { }

    public DesignReviewSetBehavior(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Explicit IBuild implementation with nothing to prepare. It can be reached only through an
    /// IBuild reference.
    /// </summary>
    void IBuild.Prepare()
    {
    }
  }
}
