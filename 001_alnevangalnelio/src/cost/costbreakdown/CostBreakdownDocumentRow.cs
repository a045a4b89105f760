/*
 * Document-level row of a cost breakdown that keeps its Id and SortOrder in the row's property
 * collection but reads its label from the row's column values. Its name comes from Types.Document,
 * which is the name CreateRow matches when rebuilding rows.
 */
using System.Linq;

namespace alnevan.galnelio.cost.costbreakdown {
  public class CostBreakdownDocumentRow : CostBreakdownRow {
    public long Id() => Properties.Long(CostBreakdownDocumentRow.Names.Id);

    public CostBreakdownDocumentRow Id(long id) {
      Properties.Long(CostBreakdownDocumentRow.Names.Id, id);
      return this;
    }

    public long SortOrder() => Properties.Long(CostBreakdownDocumentRow.Names.SortOrder);

    public CostBreakdownDocumentRow SortOrder(long sortOrder) {
      Properties.Long(CostBreakdownDocumentRow.Names.SortOrder, sortOrder);
      return this;
    }

    /// <summary>
    /// Returns the String of the first column value whose ColumnName is "Label", or null when no
    /// value matches or the row has no column values.
    /// </summary>
    public string Label() => ColumnValues().FirstOrDefault(o => o.ColumnName() == CostBreakdownDocumentRow.Names.Label)?.String();

    public CostBreakdownDocumentRow() : base(CostBreakdownRow.Types.Document.ToString()) { }

    public CostBreakdownDocumentRow(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }

    public override Types RowType() => CostBreakdownRow.Types.Document;

    protected override void onPropertiesSet() => base.onPropertiesSet();

    public static class Names {
      public const string Document = "Document";
      public const string Id = "Id";
      public const string Label = "Label";
      public const string SortOrder = "SortOrder";
    }
  }
}
