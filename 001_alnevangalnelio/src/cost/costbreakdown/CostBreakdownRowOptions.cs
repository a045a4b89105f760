/*
 * Display settings for one row type: the display type, a subtotal flag and a group header
 * expression. They are stored in the property collection, and each has a default when read.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.cost.costbreakdown {
[Bindable(true)]
  public class CostBreakdownRowOptions : alnevan.galnelio.property.Propertied {
    public enum DisplayTypes {
      None,
      Column,
      GroupRow
    }

    public static class Names {
      public const string RowOptions  = "RowOptions";
      public const string RowType = "RowType";
      public const string DisplayType = "DisplayType";
      public const string SubTotal = "SubTotal";
      public const string GroupHeaderExpression = "GroupHeaderExpression";
    }

    [Bindable(true)]
    public CostBreakdownRow.Types RowType() => Properties.EnumOrDefault<CostBreakdownRow.Types>(Names.RowType, CostBreakdownRow.Types.None);

    public CostBreakdownRowOptions RowType(CostBreakdownRow.Types rowType) {
      Properties.Enum<CostBreakdownRow.Types>(Names.RowType, rowType);
      return this;
    }

    [Bindable(true)]
    public DisplayTypes DisplayType() => Properties.EnumOrDefault<DisplayTypes>(Names.DisplayType, DisplayTypes.Column);

    public CostBreakdownRowOptions DisplayType(DisplayTypes displayType) {
      Properties.Enum<DisplayTypes>(Names.DisplayType, displayType);
      return this;
    }

    [Bindable(true)]
    public bool SubTotal() => Properties.BoolOrDefault(Names.SubTotal).GetValueOrDefault();

    public CostBreakdownRowOptions SubTotal(bool subTotal) {
      Properties.Bool(Names.SubTotal, subTotal);
      return this;
    }

    [Bindable(true)]
    [ExpressionEditor]
    public string GroupHeaderExpression() => Properties.String(Names.GroupHeaderExpression)??RowType().ToString();

    public CostBreakdownRowOptions GroupHeaderExpression(string expression) {
      Properties.String(Names.GroupHeaderExpression, expression);
      return this;
    }

    public CostBreakdownRowOptions(string name) : base(name) { }

    public CostBreakdownRowOptions(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// A default instance is named "RowOptions", the same name CostBreakdownOptions uses for its
    /// list.
    /// </summary>
    public CostBreakdownRowOptions() : base(Names.RowOptions) { }

  }
}
