/*
 * A reference to an entity by Id and Label, held in a property collection and used as a project
 * filter entry in CostBreakdownOptions. Each setter returns the same instance so calls can be
 * chained.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.cost.costbreakdown {
  [Bindable(true)]
  public class CostBreakdownEntityReference : alnevan.galnelio.property.Propertied {
    public static class Names {
      public const string Entity = "Entity";
      public const string Id = "Id";
      public const string Label = "Label";
    }
    [Bindable(true)]
    public long Id() => Properties.Int(Names.Id);

    public CostBreakdownEntityReference Id(long id) {
      Properties.Long(Names.Id, id);
      return this;
    }

    [Bindable(true)]
    [LabelEditor]
    public string Label() => Properties.String(Names.Label);

    public CostBreakdownEntityReference Label(string label) {
      Properties.String(Names.Label, label);
      return this;
    }

    /// <summary>
    /// A default instance is stored under the property name "Entity".
    /// </summary>
    public CostBreakdownEntityReference() : base(Names.Entity) { }

    public CostBreakdownEntityReference(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }
  }
}
