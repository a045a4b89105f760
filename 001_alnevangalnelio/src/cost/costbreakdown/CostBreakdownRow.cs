/*
 * Abstract base for typed cost breakdown rows. Each row is itself a collection of rows and carries
 * its column values in a child collection that is created lazily. CreateRow is the factory used
 * when rows are rebuilt from properties; it maps a stored name to a subclass.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costbreakdown {
  public abstract class CostBreakdownRow : alnevan.galnelio.property.PropertiedCollection<CostBreakdownRow> {
    public enum Types {
      None,
      Project,
      Code,
      Document,
      DocumentItem
    }

    public static class Names {
      public const string CostBreakdownRow = "CostBreakdownRow";
      public const string Id = "Id";
      public const string ColumnValues = "ColumnValues";
    }

    private IOrdered<CostBreakdownColumnValue> _columnValues;
    public abstract Types RowType();
    /// <summary>
    /// Reads 0 when no Id is stored.
    /// </summary>
    public long Id() => Properties.LongOrDefault(Names.Id).GetValueOrDefault();

    public CostBreakdownRow Id(long id) {
      Properties.Long(Names.Id, id);
      return this;
    }

    /// <summary>
    /// Returns an empty sequence, never null, when no column value has been added or loaded.
    /// </summary>
    public IEnumerable<CostBreakdownColumnValue> ColumnValues() => _columnValues ?? Enumerable.Empty<CostBreakdownColumnValue>();

    public CostBreakdownRow ColumnValue(CostBreakdownColumnValue columnValue) {
      if (_columnValues == null) {
        _columnValues = new PropertiedCollection<CostBreakdownColumnValue>(Properties.New(Names.ColumnValues));
      }
      _columnValues.Add(columnValue);
      return this;
    }
    public CostBreakdownRow(string name) : base(name) { }

    public CostBreakdownRow() : base(Names.CostBreakdownRow, CreateRow) { }

    public CostBreakdownRow(PropertyCollection properties) : base(properties, CreateRow) { }
    /// <summary>
    /// The cases match the Types member names that the subclass constructors pass as their names.
    /// Any other name, including "None", yields null.
    /// </summary>
    public static CostBreakdownRow CreateRow(PropertyCollection properties) {
      switch (properties.PropertyName) {
        case "Project":
          return new CostBreakdownProjectRow(properties);
        case "Code":
          return new CostBreakdownCodeRow(properties);
        case "Document":
          return new CostBreakdownDocumentRow(properties);
        case "DocumentItem":
          return new CostBreakdownDocumentItemRow(properties);
      }
      return null;
    }
    /// <summary>
    /// Rewraps the stored column values so that ColumnValues sees the loaded data.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var colValuesCol = Properties.Properties(Names.ColumnValues);
      if (colValuesCol != null) {
        _columnValues = new PropertiedCollection<CostBreakdownColumnValue>(colValuesCol);
      }
    }


  }
}
