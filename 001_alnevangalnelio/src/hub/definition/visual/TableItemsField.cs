/*
 * Describes a table-shaped items field whose label, grid-line flag, row definitions and column
 * definitions all live in its property store. Each getter/setter pair is an overloaded method: the
 * form without arguments reads, and the one-argument form writes and returns the instance for
 * chaining. The row and column definition collections are wrapped lazily. Each wrapper stays null
 * until a definition is added, Prepare runs, or onPropertiesSet finds a nested collection already
 * stored; until then readers get a shared empty ordered list.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.assembly;
using alnevan.galnelio.collection;
using ItemsFiled = alnevan.galnelio.hub.definition.visual.ItemsField<alnevan.galnelio.hub.definition.visual.TableItemsField>;

[assembly: Ordered(typeof(TableItemsField), "ColumnDefinitions", typeof(TableColumnDefinition))]
[assembly: Ordered(typeof(TableItemsField), "RowDefinitions", typeof(TableRowDefinition))]

namespace alnevan.galnelio.hub.definition.visual;

[IsCollection([],
CollectionFilterTypes = [typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef)])]
[Bindable(true)]
public class TableItemsField : ItemsFiled, IBuild, ILabeled
{
    #region Names
    private static class Names
    {
        public const string Table = "Table";
        public const string Label = "Label";

        public const string RowDefinitions = "RowDefinitions";
        public const string ColumnDefinitions = "ColumnDefinitions";

        public const string ShowGridLines = "ShowGridLines";

        public const string IsFullRow = "IsFullRow";
    }
    #endregion

    public override string Type => Names.Table;

    /// <summary>
    /// Wrappers over the nested row and column property collections. They are null until created,
    /// so reads go through RowDefinitions/ColumnDefinitions and writes through a create method.
    /// </summary>
    PropertiedCollection<TableRowDefinition> _rowDefinitions;
    PropertiedCollection<TableColumnDefinition> _columnDefinitions;

    [Bindable(true)]
    [LabelEditor]
    public string Label()
    {
        return Properties.String(Names.Label);
    }

    public TableItemsField Label(string label)
    {
        Properties.String(Names.Label, label);
        return this;
    }
    [Bindable(true)]
    public bool ShowGridLines()
    {
        // An unset flag falls back to false, so a freshly built table shows no grid lines.
        return (bool)Properties.BoolOrDefault(Names.ShowGridLines, false);
    }
    public TableItemsField ShowGridLines(bool showGridLines)
    {
        Properties.Bool(Names.ShowGridLines, showGridLines);
        return this;
    }

    public TableItemsField RowDefinition(TableRowDefinition rowDefinition)
    {
        // Creation must come before Add because the field is null on a new instance. The first
        // call creates the nested RowDefinitions store and later calls append to it, so two calls
        // leave two rows.
        createRowDefinitions();

        _rowDefinitions.Add(rowDefinition);

        return this;
    }

    void createRowDefinitions()
    {
        if (_rowDefinitions == null)
        {
            _rowDefinitions = new PropertiedCollection<TableRowDefinition>(Properties.New(Names.RowDefinitions), createRow);
        }
    }

    [Bindable(true)]
    public IOrdered<TableRowDefinition> RowDefinitions()
    {
        // Returns the shared empty list instead of creating the store, so reading a table with no
        // rows leaves its properties untouched.
        return _rowDefinitions ?? OrderedHelper<TableRowDefinition>.Empty;
    }

    public TableItemsField ColumnDefinition(TableColumnDefinition columnDefinition)
    {
        // Same lazy creation as for rows, under the ColumnDefinitions name.
        createColumnDefinitions();

        _columnDefinitions.Add(columnDefinition);

        return this;
    }

    void createColumnDefinitions()
    {
        if (_columnDefinitions == null)
        {
            _columnDefinitions = new PropertiedCollection<TableColumnDefinition>(Properties.New(Names.ColumnDefinitions), createColumn);
        }
    }

    [Bindable(true)]
    public IOrdered<TableColumnDefinition> ColumnDefinitions()
    {
        return _columnDefinitions ?? OrderedHelper<TableColumnDefinition>.Empty;
    }

    public TableItemsField() : base(Names.Table)
    {
    }

    public TableItemsField(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Runs when properties are loaded. A table stored without rows or columns keeps that field
    /// null until a definition is added.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        var rowDefinitions = Properties.Properties(Names.RowDefinitions);
        var columnDefinitions = Properties.Properties(Names.ColumnDefinitions);

        if (rowDefinitions != null)
        {
            _rowDefinitions = new PropertiedCollection<TableRowDefinition>(rowDefinitions, createRow);
        }

        if (columnDefinitions != null)
        {
            _columnDefinitions = new PropertiedCollection<TableColumnDefinition>(columnDefinitions, createColumn);
        }
    }

    /// <summary>
    /// Factory passed to PropertiedCollection, so each nested property entry is turned into a
    /// TableRowDefinition.
    /// </summary>
    TableRowDefinition createRow(PropertyCollection propertyCollection)
    {
        return new TableRowDefinition(propertyCollection);
    }

    TableColumnDefinition createColumn(PropertyCollection propertyCollection)
    {
        return new TableColumnDefinition(propertyCollection);
    }

    /// <summary>
    /// Forces both stores to exist, so after Prepare the getters return live collections instead of
    /// the shared empty list.
    /// </summary>
    void IBuild.Prepare()
    {
        createColumnDefinitions();
        createRowDefinitions();
    }
}
