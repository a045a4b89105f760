/*
 * Report options for a cost breakdown, all backed by the property collection: a name, flags, a
 * column name filter, project and column-value filter lists, sorts and display options for each
 * row type. Each list lives in a private IOrdered field that wraps a child collection from
 * Properties.New. The list is created lazily by its singular add method or by Prepare. When
 * options are loaded from properties, onPropertiesSet rewraps the stored child collections. If no
 * row options are stored, it seeds one entry per row type with a default group header.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Linq;

namespace alnevan.galnelio.cost.costbreakdown {
  [Bindable(true)]
  public class CostBreakdownOptions : alnevan.galnelio.property.Propertied, IBuild {
    public static class Names {
      public const string Options = "Options";
      public const string Name = "Name";
      public const string RowOptions = "RowOptions";
      public const string DisplayReportTotal = "DisplayReportTotal";
      public const string ProjectFilters = "ProjectFilters";
      public const string ColumnNameFilter = "ColumnNameFilter";
      public const string ColumnValueFilters = "ColumnValueFilters";
      public const string HideUnusedCodes = "HideUnusedCodes";
      public const string HideSummaryCodes = "HideSummaryCodes";
      public const string Sorts = "Sorts";
    }
    [Bindable(true)]
    public string Name() => Properties.String(Names.Name);

    public CostBreakdownOptions Name(string name) {
      Properties.String(Names.Name, name);
      return this;
    }

    [Bindable(true)]
    public bool DisplayReportTotal() => Properties.BoolOrDefault(Names.DisplayReportTotal).GetValueOrDefault();

    public CostBreakdownOptions DisplayReportTotal(bool value) {
      Properties.Bool(Names.DisplayReportTotal, value);
      return this;
    }

    [Bindable(true)]
    public IEnumerable<string> ColumnNameFilter() => Properties.Strings(Names.ColumnNameFilter, true);

    public CostBreakdownOptions ColumnNameFilter(IEnumerable<string> columnNames) {
      Properties.Strings(Names.ColumnNameFilter, columnNames, true);
      return this;
    }

    [Bindable(true)]
    public bool HideUnusedCodes() => Properties.BoolOrDefault(Names.HideUnusedCodes).GetValueOrDefault();

    public CostBreakdownOptions HideUnusedCodes(bool hideUnusedCodes) {
      Properties.Bool(Names.HideUnusedCodes, hideUnusedCodes);
      return this;
    }

    [Bindable(true)]
    public bool HideSummaryCodes() => Properties.BoolOrDefault(Names.HideSummaryCodes).GetValueOrDefault();

    public CostBreakdownOptions HideSummaryCodes(bool hideSummaryCodes) {
      Properties.Bool(Names.HideSummaryCodes, hideSummaryCodes);
      return this;
    }

    private IOrdered<CostBreakdownEntityReference> _projectFilters;

    [Bindable(true)]
    public IOrdered<CostBreakdownEntityReference> ProjectFilters() => _projectFilters ?? OrderedHelper<CostBreakdownEntityReference>.Empty;

    public CostBreakdownOptions ProjectFilter(CostBreakdownEntityReference projectFilter) {
      createProjectFilters();
      _projectFilters.Add(projectFilter);
      return this;
    }

    private void createProjectFilters() {
      if (_projectFilters == null) {
        _projectFilters = new PropertiedCollection<CostBreakdownEntityReference>(Properties.New(Names.ProjectFilters));
      }
    }

    /// <summary>
    /// Replaces the list with a fresh child collection and adds each filter through ProjectFilter,
    /// so an empty input leaves an empty but non-null list.
    /// </summary>
    public CostBreakdownOptions ProjectFilters(IEnumerable<CostBreakdownEntityReference> projectFilters) {
      _projectFilters = new PropertiedCollection<CostBreakdownEntityReference>(Properties.New(Names.ProjectFilters));
      foreach (var projectFilter in projectFilters) {
        ProjectFilter(projectFilter);
      }
      return this;
    }

    private IOrdered<CostBreakdownColumnValue> _columnValueFilters;

    [Bindable(true)]
    public IOrdered<CostBreakdownColumnValue> ColumnValueFilters() => _columnValueFilters ?? OrderedHelper<CostBreakdownColumnValue>.Empty;

    public CostBreakdownOptions ColumnValueFilter(CostBreakdownColumnValue columnValueFilter) {
      createColumnValueFilters();
      _columnValueFilters.Add(columnValueFilter);
      return this;
    }

    private void createColumnValueFilters() {
      if (_columnValueFilters == null) {
        _columnValueFilters = new PropertiedCollection<CostBreakdownColumnValue>(Properties.New(Names.ColumnValueFilters));
      }
    }

    /// <summary>
    /// Follows the same replace-then-add pattern as ProjectFilters.
    /// </summary>
    public CostBreakdownOptions ColumnValueFilters(IEnumerable<CostBreakdownColumnValue> columnValueFilters) {
      _columnValueFilters = new PropertiedCollection<CostBreakdownColumnValue>(Properties.New(Names.ColumnValueFilters));
      foreach (var columnValueFilter in columnValueFilters) {
        ColumnValueFilter(columnValueFilter);
      }
      return this;
    }
    private IOrdered<Sort> _sorts;

    [Bindable(true)]
    public IOrdered<Sort> Sorts() => _sorts;

    /// <summary>
    /// A null argument sets the field to null and passes null for the Sorts property. Otherwise the
    /// sorts are copied into a new collection named Sorts, whose properties are attached under that
    /// name.
    /// </summary>
    public CostBreakdownOptions Sorts(IEnumerable<Sort> sorts) {
      PropertiedCollection<Sort> col = null;
      if (sorts != null) {
        col = new PropertiedCollection<Sort>(Names.Sorts);
        col.AddRange(sorts);
      }
      _sorts = col;
      Properties.Properties(Names.Sorts, col?.Properties);
      return this;
    }

    public CostBreakdownOptions Sort(Sort sort) {
      createSorts();
      _sorts.Add(sort);
      return this;
    }

    private void createSorts() { if (_sorts == null) _sorts = new PropertiedCollection<Sort>(Properties.New(Names.Sorts)); }

    private IOrdered<CostBreakdownRowOptions> _rowOptions;

    [Bindable(true)]
    public IOrdered<CostBreakdownRowOptions> RowOptions() => _rowOptions;

    /// <summary>
    /// Returns the option for one row type, or null when there are no options or none match.
    /// </summary>
    public CostBreakdownRowOptions RowOptions(CostBreakdownRow.Types rowType) => _rowOptions?.FirstOrDefault(o => o.RowType() == rowType);

    /// <summary>
    /// Adding through here never creates a second entry for a row type that is already present. A
    /// matching entry is replaced at its own index, which keeps the order; otherwise the new option
    /// is appended. Example: adding a Code option with DisplayType GroupRow after the seeded
    /// defaults replaces the second entry.
    /// </summary>
    public CostBreakdownOptions RowOptions(CostBreakdownRowOptions rowOption) {
      createRowOptions();
      var oldOption = RowOptions(rowOption.RowType());
      if (oldOption != null) {
        _rowOptions.Replace(_rowOptions.IndexOf(oldOption), rowOption);
      } else {
        _rowOptions.Add(rowOption);
      }
      return this;
    }

    private void createRowOptions() {
      if (_rowOptions == null) {
        _rowOptions = new PropertiedCollection<CostBreakdownRowOptions>(Properties.New(Names.RowOptions));
      }
    }

    /// <summary>
    /// A row type with no option, or options that were never created, displays as Column.
    /// </summary>
    public CostBreakdownRowOptions.DisplayTypes GetDisplayType(CostBreakdownRow.Types rowType) => RowOptions(rowType)?.DisplayType() ?? CostBreakdownRowOptions.DisplayTypes.Column;

    public CostBreakdownOptions(string name) : base(name) { }

    public CostBreakdownOptions() : base(Names.Options) { }

    public CostBreakdownOptions(PropertyCollection properties) : base(properties) { }

    /// <summary>
    /// Rewraps each stored child collection so that the private fields see the loaded data instead
    /// of staying null or empty.
    /// </summary>
    protected override void onPropertiesSet() {
      base.onPropertiesSet();
      var projectFilterCol = Properties.Properties(Names.ProjectFilters);
      if (projectFilterCol != null) {
        _projectFilters = new PropertiedCollection<CostBreakdownEntityReference>(projectFilterCol);
      }
      var columnValueFilterCol = Properties.Properties(Names.ColumnValueFilters);
      if (columnValueFilterCol != null) {
        _columnValueFilters = new PropertiedCollection<CostBreakdownColumnValue>(columnValueFilterCol);
      }
      var rowOptionsCol = Properties.Properties(Names.RowOptions);
      if (rowOptionsCol != null) {
        _rowOptions = new PropertiedCollection<CostBreakdownRowOptions>(rowOptionsCol);
      } else {
        RowOptions(new CostBreakdownRowOptions().RowType(CostBreakdownRow.Types.Project).GroupHeaderExpression("{Name}"));
        RowOptions(new CostBreakdownRowOptions().RowType(CostBreakdownRow.Types.Code).GroupHeaderExpression("{Description}"));
        RowOptions(new CostBreakdownRowOptions().RowType(CostBreakdownRow.Types.Document).GroupHeaderExpression("{Label}"));
        RowOptions(new CostBreakdownRowOptions().RowType(CostBreakdownRow.Types.DocumentItem).GroupHeaderExpression("{Label}"));
      }
      var sort = Properties.Properties(Names.Sorts);
      if (sort != null) {
        _sorts = new PropertiedCollection<Sort>(sort);
      }
    }

    /// <summary>
    /// Creates all four lazily built lists, so every child collection exists before building even
    /// if nothing was added.
    /// </summary>
    void IBuild.Prepare() {
      createProjectFilters();
      createColumnValueFilters();
      createSorts();
      createRowOptions();
    }
  }
}
