/*
 * Holds one cost breakdown's output: its columns, its typed rows and the options used, plus an id
 * and a partition id in the property collection. Columns and rows are appended one at a time into
 * child collections that are created lazily. On load, onPropertiesSet rewraps those collections
 * and uses CreateRow so that each stored row returns as its concrete subclass. HeaderColumns
 * combines the columns with the options to pick the header columns.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costbreakdown {
  public class CostBreakdownResult : alnevan.galnelio.property.Propertied {
    public static class Names {
      public const string CostBreakdownResult = "CostBreakdownResult";
      public const string Columns = "Columns";
      public const string Rows = "Rows";
      public const string Options = "Options";
      public const string Id = "Id";
      public const string PartitionId = "PartitionId";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedDateTime = "CreatedDateTime";
    }

    private IOrdered<CostBreakdownColumn> _columns;
    private IOrdered<CostBreakdownRow> _rows;
    private CostBreakdownOptions _options;

    public long Id() => Properties.Long(Names.Id);

    public CostBreakdownResult Id(long id) {
      Properties.Long(Names.Id, id);
      return this;
    }

    public long PartitionId() => Properties.Long(Names.PartitionId);

    public CostBreakdownResult PartitionId(long partitionId) {
      Properties.Long(Names.PartitionId, partitionId);
      return this;
    }

    /// <summary>
    /// Returns null until a column is added or loaded; Rows behaves the same way.
    /// </summary>
    public IOrdered<CostBreakdownColumn> Columns() => _columns;

    public CostBreakdownResult Columns(IEnumerable<CostBreakdownColumn> columns) {
      foreach (var column in columns) {
        Column(column);
      }
      return this;
    }

    public CostBreakdownResult Column(CostBreakdownColumn column) {
      if (_columns == null) {
        _columns = new PropertiedCollection<CostBreakdownColumn>(Properties.New(Names.Columns));
      }
      _columns.Add(column);
      return this;
    }

    public IOrdered<CostBreakdownRow> Rows() => _rows;

    public CostBreakdownResult Rows(IEnumerable<CostBreakdownRow> rows) {
      foreach (var row in rows) {
        Row(row);
      }
      return this;
    }

    public CostBreakdownResult Row(CostBreakdownRow row) {
      if (_rows == null) {
        _rows = new PropertiedCollection<CostBreakdownRow>(Properties.New(Names.Rows));
      }
      _rows.Add(row);
      return this;
    }
    
    /// <summary>
    /// Lazily creates default options named "Options" when none were set or loaded. That instance
    /// is not attached to Properties; only the setter attaches options there.
    /// </summary>
    public CostBreakdownOptions Options() {
      if ( _options == null ) {
        _options = new CostBreakdownOptions("Options");
      }
      return _options;
    }

    public CostBreakdownResult Options( CostBreakdownOptions options) {
      // Passing null stores null under Options and clears the field, so the next call to Options()
      // creates fresh defaults.
      Properties.Properties(CostBreakdownResult.Names.Options, options?.Properties);
      _options = options;
      return this;
    }
    
    /// <summary>
    /// Returns the columns for the given row type, or for all row types when rowType is null. It
    /// keeps columns whose row type displays as Column, plus every Totals column. If only Totals
    /// columns remain, or none at all, it appends a blank None column. Example: Code rows display
    /// as GroupRow and Code has one Totals column and one other column; the result is the Totals
    /// column plus the blank column.
    /// </summary>
    public IEnumerable<CostBreakdownColumn> HeaderColumns(CostBreakdownRow.Types? rowType = null) {
      var result = new List<CostBreakdownColumn>();
      if ( Columns() != null )
      foreach ( var column in Columns() ) {
        if ( rowType != null && column.RowType() != rowType ) {
          continue;
        }
        if ( Options().GetDisplayType(column.RowType()) == CostBreakdownRowOptions.DisplayTypes.Column ||
            column.GroupType() == CostBreakdownColumn.GroupTypes.Totals) {
          result.Add(column);
        }
      }
      if ( result.All( o=> o.GroupType() == CostBreakdownColumn.GroupTypes.Totals ) ) {
        result.Add(new CostBreakdownColumn().GroupType(CostBreakdownColumn.GroupTypes.None).GroupLabel(string.Empty));
      }
      return result;
    }

    public CostBreakdownResult() : base(CostBreakdownResult.Names.CostBreakdownResult) { }

    public CostBreakdownResult(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var colCol = Properties.Properties(Names.Columns);
      if (colCol != null) {
        _columns = new PropertiedCollection<CostBreakdownColumn>(colCol);
      }
      var rowCol = Properties.Properties(Names.Rows);
      if (rowCol != null) {
        // CreateRow picks the row subclass from each stored row's property name.
        _rows = new PropertiedCollection<CostBreakdownRow>(rowCol, CostBreakdownRow.CreateRow);
      }
      var propOptions = Properties.Properties(Names.Options);
      if (propOptions != null) {
        _options = new CostBreakdownOptions(propOptions);
      }
    }
  }
}
