/*
 * Lets the user walk a data source schema tree, pick a node, and get a filter value editor that
 * matches that node's kind. Setting Schema resolves the dotted Path against the schema. It then
 * moves ItemsSourceParent to the parent of the node it found and selects that node without
 * rebuilding the filter value. ItemsSourceParent drives ItemsSource, the sorted children of one
 * schema object, and Select and Back move that level down and up. When the selection changes after
 * that, Path is rewritten and a new filter value view model is assigned to the
 * DataFilterItemViewModel returned by this.GetViewModel.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.utility;
using alnevan.reporting.DataSource.Schema;
using alnevan.reporting.Filtering;
using alnevan.resourcebuilder.kBuilder.Core;
using Notification.Wpf;
using System.Collections;
using System.Windows.Controls.Primitives;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public sealed class SchemaPathSelector : Control
{
	public static readonly DependencyProperty ParentViewModelProperty = DependencyProperty.Register("ParentViewModel", typeof(ViewModel), typeof(SchemaPathSelector), new PropertyMetadata());

	public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(SchemaPathSelector), new PropertyMetadata());

	/// <summary>
	/// Only a Schema change triggers resolving the stored Path, so Path should be set before Schema
	/// for the saved node to be found.
	/// </summary>
	public static readonly DependencyProperty SchemaProperty = DependencyProperty.Register("Schema", typeof(DataSourceSchemaObjectViewModel), typeof(SchemaPathSelector), new PropertyMetadata(null, OnSchemaChanged));

	public static readonly DependencyProperty SelectedSchemaNodeProperty = DependencyProperty.Register("SelectedSchemaNode", typeof(DataSourceSchemaNodeViewModel), typeof(SchemaPathSelector), new PropertyMetadata(null, OnSelectedSchemaNodeChanged));

	/// <summary>
	/// Every change of this property replaces ItemsSource, so it is the single control for which
	/// level of the schema the list shows.
	/// </summary>
	public static readonly DependencyProperty ItemsSourceParentProperty = DependencyProperty.Register("ItemsSourceParent", typeof(DataSourceSchemaObjectViewModel), typeof(SchemaPathSelector), new PropertyMetadata(null, OnItemsSourceParentChanged));

	public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(SchemaPathSelector), new PropertyMetadata());

	/// <summary>
	/// Filled from the template's PART_Items part in OnApplyTemplate; it stays null before the
	/// template is applied or if that part is missing.
	/// </summary>
	private ComboBox _items;

	/// <summary>
	/// True only while OnSchemaChanged assigns SelectedSchemaNode, so the instance handler skips
	/// rewriting Path and replacing the filter value during that restore.
	/// </summary>
	private bool _selectedSchemaNodeChanging;

	public ViewModel ParentViewModel
	{
		get
		{
			return (ViewModel)GetValue(ParentViewModelProperty);
		}
		set
		{
			SetValue(ParentViewModelProperty, value);
		}
	}

	public string Path
	{
		get
		{
			return (string)GetValue(PathProperty);
		}
		set
		{
			SetValue(PathProperty, value);
		}
	}

	public DataSourceSchemaObjectViewModel Schema
	{
		get
		{
			return (DataSourceSchemaObjectViewModel)GetValue(SchemaProperty);
		}
		set
		{
			SetValue(SchemaProperty, value);
		}
	}

	public DataSourceSchemaNodeViewModel SelectedSchemaNode
	{
		get
		{
			return (DataSourceSchemaNodeViewModel)GetValue(SelectedSchemaNodeProperty);
		}
		set
		{
			SetValue(SelectedSchemaNodeProperty, value);
		}
	}

	private static void OnSelectedSchemaNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		((SchemaPathSelector)d).OnSelectedSchemaNodeChanged((DataSourceSchemaNodeViewModel)e.NewValue);
	}

	private static void OnSchemaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		DataSourceSchemaObjectViewModel dataSourceSchemaObjectViewModel = (DataSourceSchemaObjectViewModel)e.NewValue;
		// A null new schema returns at once and leaves the list, selection and Path as they were.
		if (dataSourceSchemaObjectViewModel == null || !(d is SchemaPathSelector schemaPathSelector))
		{
			return;
		}
		// Shows the schema's top-level nodes first, so an empty Path still leaves a usable list.
		schemaPathSelector.ItemsSourceParent = dataSourceSchemaObjectViewModel;
		string path = schemaPathSelector.Path;
		if (string.IsNullOrEmpty(path))
		{
			return;
		}
		DataSourceSchemaNodeViewModel dataSourceSchemaNodeViewModel = dataSourceSchemaObjectViewModel;
		// Each segment names a child of the node reached so far, compared by exact Name. For
		// example, "Order.Customer.Name" takes three steps. Every segment except the last must
		// resolve to an object node, because the cast here expects one.
		string[] array = path.Split('.');
		foreach (string pathItem in array)
		{
			dataSourceSchemaNodeViewModel = ((DataSourceSchemaObjectViewModel)dataSourceSchemaNodeViewModel).Nodes.FirstOrDefault((DataSourceSchemaNodeViewModel n) => n.Name == pathItem);
			// An unknown segment ends the walk with null, so nothing gets selected and Path is set
			// to null below.
			if (dataSourceSchemaNodeViewModel == null)
			{
				break;
			}
		}
		// A resolved node has the list switched to its siblings, so the restored selection is one
		// of the shown items.
		if (dataSourceSchemaNodeViewModel?.Parent != null)
		{
			schemaPathSelector.ItemsSourceParent = dataSourceSchemaNodeViewModel.Parent;
		}
		schemaPathSelector._selectedSchemaNodeChanging = true;
		schemaPathSelector.SelectedSchemaNode = dataSourceSchemaNodeViewModel;
		schemaPathSelector._selectedSchemaNodeChanging = false;
		// Path is set to the resolved node's own Path, or to null if resolution failed. The
		// handler was suppressed above, so this is the only place Path changes here.
		schemaPathSelector.Path = dataSourceSchemaNodeViewModel?.Path;
	}

	public DataSourceSchemaObjectViewModel ItemsSourceParent
	{
		get
		{
			return (DataSourceSchemaObjectViewModel)GetValue(ItemsSourceParentProperty);
		}
		set
		{
			SetValue(ItemsSourceParentProperty, value);
		}
	}

	/// <summary>
	/// The new value is dereferenced without a check, and its Nodes are sorted by Name through
	/// OrderByNatural before being exposed.
	/// </summary>
	private static void OnItemsSourceParentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		((SchemaPathSelector)d).ItemsSource = ((DataSourceSchemaObjectViewModel)e.NewValue).Nodes.OrderByNatural((DataSourceSchemaNodeViewModel n) => n.Name);
	}

	public IEnumerable ItemsSource
	{
		get
		{
			return (IEnumerable)GetValue(ItemsSourceProperty);
		}
		set
		{
			SetValue(ItemsSourceProperty, value);
		}
	}

	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		_items = (ComboBox)GetTemplateChild("PART_Items");
	}

	/// <summary>
	/// Drills into an object by showing its children; SelectedSchemaNode is not changed.
	/// </summary>
	public void Select(DataSourceSchemaObjectViewModel schemaObject)
	{
		ItemsSourceParent = schemaObject;
	}

	/// <summary>
	/// Moves the list one level up to the current parent's own parent.
	/// </summary>
	public void Back()
	{
		ItemsSourceParent = ItemsSourceParent.Parent;
	}

	private void OnSelectedSchemaNodeChanged(DataSourceSchemaNodeViewModel node)
	{
		// Set during the Schema restore, so loading a saved Path does not discard an existing
		// filter value.
		if (_selectedSchemaNodeChanging)
		{
			return;
		}
		// Path follows the user's selection and becomes null when the selection is cleared.
		Path = node?.Path;
		DataFilterItemViewModel viewModel = this.GetViewModel<DataFilterItemViewModel>();
		// Stays null for node kinds or data types not matched below, which clears the filter value
		// on the item.
		FilterValueViewModel filterValueViewModel = null;
		// An object node gets an entity filter carrying its linked entity definition and its
		// one-to-one flag.
		if (node is DataSourceSchemaObjectViewModel dataSourceSchemaObjectViewModel)
		{
			filterValueViewModel = new EntityFilterValueViewModel(viewModel, null)
			{
				EntityDef = dataSourceSchemaObjectViewModel.LinkedEntityDef,
				IsOneToOne = dataSourceSchemaObjectViewModel.IsOneToOne
			};
		}
		else if (node is DataSourceSchemaAttributeViewModel dataSourceSchemaAttributeViewModel)
		{
			// The data type chooses the editor. For example, Date gives a date-time editor with
			// IsDate true and IsTime false, while DateTime leaves both flags false.
			switch (dataSourceSchemaAttributeViewModel.DataType)
			{
			case alnevan.galnelio.entity.EntityAttributeDataType.Boolean:
				filterValueViewModel = new BoolFilterValueViewModel(viewModel, null);
				break;
			case alnevan.galnelio.entity.EntityAttributeDataType.Date:
			case alnevan.galnelio.entity.EntityAttributeDataType.Time:
			case alnevan.galnelio.entity.EntityAttributeDataType.DateTime:
				filterValueViewModel = new DateTimeFilterValueViewModel(viewModel, null)
				{
					IsDate = (dataSourceSchemaAttributeViewModel.DataType == alnevan.galnelio.entity.EntityAttributeDataType.Date),
					IsTime = (dataSourceSchemaAttributeViewModel.DataType == alnevan.galnelio.entity.EntityAttributeDataType.Time)
				};
				break;
			case alnevan.galnelio.entity.EntityAttributeDataType.Alias:
			case alnevan.galnelio.entity.EntityAttributeDataType.String:
			case alnevan.galnelio.entity.EntityAttributeDataType.Memo:
			case alnevan.galnelio.entity.EntityAttributeDataType.Raw:
			case alnevan.galnelio.entity.EntityAttributeDataType.Url:
				filterValueViewModel = new StringFilterValueViewModel(viewModel, null);
				break;
			case alnevan.galnelio.entity.EntityAttributeDataType.Integer:
				filterValueViewModel = new IntegerFilterValueViewModel(viewModel, null);
				break;
			case alnevan.galnelio.entity.EntityAttributeDataType.Currency:
			case alnevan.galnelio.entity.EntityAttributeDataType.Numeric:
				filterValueViewModel = new DoubleFilterValueViewModel(viewModel, null);
				break;
			case alnevan.galnelio.entity.EntityAttributeDataType.Lookup:
				filterValueViewModel = new LookupFilterValueViewModel(viewModel, null)
				{
					LookupList = dataSourceSchemaAttributeViewModel.LookupList
				};
				break;
			}
		}
		// Assigned in every case, so the previous filter value is replaced, even by null.
		viewModel.FilterValue = filterValueViewModel;
	}
}
