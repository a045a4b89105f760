/*
 * Defines a Table visual with a label, grid line and full row flags, two layout enums, and ordered
 * collections of row and column definitions. Each collection is created lazily over a child
 * property collection and wraps each child with createRow or createColumn. Items added through
 * RowDefinition or ColumnDefinition are therefore written into the table's properties.
 * onPropertiesSet rebuilds both collections from loaded properties, and IBuild.Prepare makes sure
 * both exist.
 */
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[IsCollection(CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) })]
	[Bindable(true)]
	public class Table : Visual<Table>, IBuild, ILabeled
	{
		public Table()
			: base(Names.Table)
		{ }

		public Table(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.Table;
		
		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Table Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		#region ShowGridLines (ShowGridLines)

		[Bindable(true)]
		public bool ShowGridLines()
		{
			// Grid lines, like full row below, stay off unless they are stored as true.
			return Properties.BoolOrDefault(Names.ShowGridLines, false).Value;
		}

		public Table ShowGridLines(bool showGridLines)
		{
			Properties.Bool(Names.ShowGridLines, showGridLines);
			return this;
		}

		#endregion /ShowGridLines (ShowGridLines)

		#region FullRow (IsFullRow)

		[Bindable(true)]
		public bool IsFullRow()
		{
			return Properties.BoolOrDefault(Names.IsFullRow, false).Value;
		}

		public Table IsFullRow(bool value)
		{
			Properties.Bool(Names.IsFullRow, value);
			return this;
		}

		#endregion /FullRow (IsFullRow)

		#region AutoLayout (AutoLayout)

		[Bindable(true)]
		public TableAutoLayout AutoLayout()
		{
			// An unset value reads as TableAutoLayout.None.
			return Properties.EnumOrDefault(Names.AutoLayout, TableAutoLayout.None);
		}

		public Table AutoLayout(TableAutoLayout value)
		{
			Properties.Enum(Names.AutoLayout, value);
			return this;
		}

		#endregion /AutoLayout (AutoLayout)

		#region Layout (Layout)
		/// <summary>
		/// Indicates the layout intent for this table.
		/// </summary>
		[Bindable(true)]
		public TableLayout Layout()
		{
			// An unset value reads as TableLayout.Any.
			return Properties.EnumOrDefault(Names.Layout, TableLayout.Any);
		}

		/// <summary>
		/// Indicates the layout intent for this table.
		/// </summary>
		public Table Layout(TableLayout value)
		{
			Properties.Enum(Names.Layout, value);
			return this;
		}
		#endregion /Layout (Layout)

		#region RowDefinitions

		public Table RowDefinition(TableRowDefinition rowDefinition)
		{
			// The collection must exist before Add, so the first call creates it and later calls
			// reuse it.
			createRowDefinitions();
			_rowDefinitions.Add(rowDefinition);
			return this;
		}

		private void createRowDefinitions()
		{
			// Properties.New under the RowDefinitions key gives the collection its backing child
			// store, and createRow turns each stored child back into a TableRowDefinition.
			if (_rowDefinitions == null)
				_rowDefinitions = new PropertiedCollection<TableRowDefinition>(Properties.New(Names.RowDefinitions), createRow);
		}

		private PropertiedCollection<TableRowDefinition> _rowDefinitions;
		[Bindable(true)]
		public IOrdered<TableRowDefinition> RowDefinitions()
		{
			// Before any row is added or loaded, callers get a shared empty sequence instead of
			// null.
			return _rowDefinitions ?? OrderedHelper<TableRowDefinition>.Empty;
		}
		#endregion /RowDefinitions

		#region ColumnDefinitions

		public Table ColumnDefinition(TableColumnDefinition columnDefinition)
		{
			createColumnDefinitions();
			_columnDefinitions.Add(columnDefinition);
			return this;
		}

		private void createColumnDefinitions()
		{
			if (_columnDefinitions == null)
				_columnDefinitions = new PropertiedCollection<TableColumnDefinition>(Properties.New(Names.ColumnDefinitions), createColumn);
		}

		private PropertiedCollection<TableColumnDefinition> _columnDefinitions;
		[Bindable(true)]
		public IOrdered<TableColumnDefinition> ColumnDefinitions()
		{
			return _columnDefinitions ?? OrderedHelper<TableColumnDefinition>.Empty;
		}
		#endregion /ColumnDefinitions

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var rowDefinitions = Properties.Properties(Names.RowDefinitions);
			var columnDefinitions = Properties.Properties(Names.ColumnDefinitions);
			
			// A collection is rebuilt only when its key is present in the loaded properties.
			if (rowDefinitions != null)
				_rowDefinitions = new PropertiedCollection<TableRowDefinition>(rowDefinitions, createRow);
			if (columnDefinitions != null)
				_columnDefinitions = new PropertiedCollection<TableColumnDefinition>(columnDefinitions, createColumn);
		}

		// Factory handed to PropertiedCollection to turn a child property collection into a row
		// definition.
		private TableRowDefinition createRow(PropertyCollection propertyCollection)
		{
			return new TableRowDefinition(propertyCollection);
		}

		private TableColumnDefinition createColumn(PropertyCollection propertyCollection)
		{
			return new TableColumnDefinition(propertyCollection);
		}

		private static class Names
		{
			public const string Table = nameof(Table);
			public const string Label = nameof(Label);
			public const string RowDefinitions = nameof(RowDefinitions);
			public const string ColumnDefinitions = nameof(ColumnDefinitions);
			public const string ShowGridLines = nameof(ShowGridLines);
			public const string IsFullRow = nameof(IsFullRow);
			public const string AutoLayout = nameof(AutoLayout);
			public const string Layout = nameof(Layout);
		}

		// Forces both collections into existence, columns first, so their child collections are
		// created through Properties.New even when no definitions were added.
		void IBuild.Prepare()
		{
			createColumnDefinitions();
			createRowDefinitions();
		}
	}
}
