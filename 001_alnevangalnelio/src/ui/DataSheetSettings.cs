/*
 * Settings for a data sheet control: columns and column groups, row templates, parameters, add,
 * edit and view panels, add and delete switches, permissions, and display options such as
 * horizontal grid lines. The default constructor creates the four lists empty and turns AutoAddNew
 * on; the copy constructor does not chain to it, so it builds each list itself and copies every
 * nested object through that object's copy constructor.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;

namespace alnevan.galnelio.ui
{
	public class DataSheetSettings : ControlSettings
	{
		private Panel _addPanel;
		private bool _autoAddNew;
		private BooleanType _canAdd;
		private BooleanType _cascadeCurrencyChanges;
		private bool _canDelete;
		private bool _hasCommands;
		private bool _canDeleteOnPanel;
		private List<GridColumnGroup> _columnGroups;
		private List<GridColumn> _columns;
		private DefaultEntitySettings _defaultEntitySettings;
		private Panel _editPanel;
		private string _editView;
		private ParameterCollection _parameters;
		private string _recordNumberField;
		private List<RowTemplate> _rowTemplates;
		private string _selectedItemIdField;
		private Panel _viewPanel;
		private Permission _newPermission;
		private Permission _deletePermission;

		/// <summary>
		/// Only the lists get instances here; panels, permissions and DefaultEntitySettings stay
		/// null and every bool but AutoAddNew stays false.
		/// </summary>
		public DataSheetSettings()
		{
			Parameters = new ParameterCollection();
			RowTemplates = new List<RowTemplate>();
			Columns = new List<GridColumn>();
			ColumnGroups = new List<GridColumnGroup>();
			AutoAddNew = true;
		}
		/// <summary>
		/// Flags, the view name and the field names are assigned before any collection work. Throws
		/// NullReferenceException when dataSheetSettings is null.
		/// </summary>
		public DataSheetSettings(DataSheetSettings dataSheetSettings)
		{
			EditView = dataSheetSettings.EditView;
			AutoAddNew = dataSheetSettings.AutoAddNew;
			RecordNumberField = dataSheetSettings.RecordNumberField;
			// Parameters and RowTemplates are created before the source is checked, so they are
			// non-null in the copy even when the source lists are null.
			Parameters = new ParameterCollection();
			RowTemplates = new List<RowTemplate>();
			SelectedItemIdField = dataSheetSettings.SelectedItemIdField;
			CanAdd = dataSheetSettings.CanAdd;
			CascadeCurrencyChanges = dataSheetSettings.CascadeCurrencyChanges;
			CanDelete = dataSheetSettings.CanDelete;
			CanDeleteOnPanel = dataSheetSettings.CanDeleteOnPanel;
			HasCommands = dataSheetSettings.HasCommands;
			HorizontalGridLinesVisible = dataSheetSettings.HorizontalGridLinesVisible;
			if (dataSheetSettings.Parameters != null)
			{
				foreach (Parameter item in dataSheetSettings.Parameters)
				{
					Parameters.Add(new Parameter(item));
				}
			}
			if (dataSheetSettings.RowTemplates != null)
			{
				foreach (RowTemplate rowTemplate in dataSheetSettings.RowTemplates)
				{
					RowTemplates.Add(new RowTemplate(rowTemplate));
				}
			}
			// Each nested object is copied only when the source has one; a null panel, entity
			// settings or permission stays null.
			if (dataSheetSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataSheetSettings.AddPanel);
			}
			if (dataSheetSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataSheetSettings.EditPanel);
			}
			if (dataSheetSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataSheetSettings.ViewPanel);
			}
			if (dataSheetSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataSheetSettings.DefaultEntitySettings);
			}
			if (dataSheetSettings.NewPermission != null)
			{
				NewPermission = new Permission(dataSheetSettings.NewPermission);
			}
			if (dataSheetSettings.DeletePermission != null)
			{
				DeletePermission = new Permission(dataSheetSettings.DeletePermission);
			}
			// Columns and ColumnGroups follow the same rule as the other lists: always a new list,
			// filled with copies of the source items when the source list exists. For example, a
			// source with three columns and a null ColumnGroups yields three new GridColumn
			// objects and an empty group list.
			Columns = new List<GridColumn>();
			if (dataSheetSettings.Columns != null)
			{
				foreach (GridColumn column in dataSheetSettings.Columns)
				{
					Columns.Add(new GridColumn(column));
				}
			}
			ColumnGroups = new List<GridColumnGroup>();
			if (dataSheetSettings.ColumnGroups != null)
			{
				foreach (GridColumnGroup columnGroup in dataSheetSettings.ColumnGroups)
				{
					ColumnGroups.Add(new GridColumnGroup(columnGroup));
				}
			}
		}

		public Panel AddPanel
		{
			get
			{
				return _addPanel;
			}
			set
			{
				_addPanel = value;
			}
		}
		public bool AutoAddNew
		{
			get
			{
				return _autoAddNew;
			}
			set
			{
				_autoAddNew = value;
			}
		}
		public BooleanType CanAdd
		{
			get
			{
				return _canAdd;
			}
			set
			{
				_canAdd = value;
			}
		}
		public BooleanType CascadeCurrencyChanges
		{
			get
			{
				return _cascadeCurrencyChanges;
			}
			set
			{
				_cascadeCurrencyChanges = value;
			}
		}
		public bool CanDelete
		{
			get
			{
				return _canDelete;
			}
			set
			{
				_canDelete = value;
			}
		}
		public bool HasCommands
		{
			get
			{
				return _hasCommands;
			}
			set
			{
				_hasCommands = value;
			}
		}
		public bool CanDeleteOnPanel
		{
			get
			{
				return _canDeleteOnPanel;
			}
			set
			{
				_canDeleteOnPanel = value;
			}
		}
		public List<GridColumnGroup> ColumnGroups
		{
			get
			{
				return _columnGroups;
			}
			set
			{
				_columnGroups = value;
			}
		}
		public List<GridColumn> Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}
		public DefaultEntitySettings DefaultEntitySettings
		{
			get
			{
				return _defaultEntitySettings;
			}
			set
			{
				_defaultEntitySettings = value;
			}
		}
		public Panel EditPanel
		{
			get
			{
				return _editPanel;
			}
			set
			{
				_editPanel = value;
			}
		}
		public string EditView
		{
			get
			{
				return _editView;
			}
			set
			{
				_editView = value;
			}
		}
		public ParameterCollection Parameters
		{
			get
			{
				return _parameters;
			}
			set
			{
				_parameters = value;
			}
		}
		public string RecordNumberField
		{
			get
			{
				return _recordNumberField;
			}
			set
			{
				_recordNumberField = value;
			}
		}
		public List<RowTemplate> RowTemplates
		{
			get
			{
				return _rowTemplates;
			}
			set
			{
				_rowTemplates = value;
			}
		}
		public string SelectedItemIdField
		{
			get
			{
				return _selectedItemIdField;
			}
			set
			{
				_selectedItemIdField = value;
			}
		}
		public Panel ViewPanel
		{
			get
			{
				return _viewPanel;
			}
			set
			{
				_viewPanel = value;
			}
		}
		public Permission NewPermission
		{
			get
			{
				return _newPermission;
			}
			set
			{
				_newPermission = value;
			}
		}
		public Permission DeletePermission
		{
			get
			{
				return _deletePermission;
			}
			set
			{
				_deletePermission = value;
			}
		}
		/// <summary>
		/// Auto-property with no backing field; it starts false and is copied by the copy
		/// constructor.
		/// </summary>
		public bool HorizontalGridLinesVisible { get; set; }
	}
}
