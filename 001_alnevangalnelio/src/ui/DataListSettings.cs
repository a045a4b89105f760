/*
 * Settings for a data list control: an item template, add, edit and view panels, add and delete
 * switches, the fields holding the record number and selected item id, new and delete permissions,
 * and empty-text options. The copy constructor chains to the default constructor first and then
 * replaces each value from the source, copying nested objects so the copy shares none of them.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.permission;

namespace alnevan.galnelio.ui
{
	public class DataListSettings : ControlSettings
	{
		private TemplateContainer _template;
		private Panel _addPanel;
		private bool _autoAddNew;
		private BooleanType _canAdd;
		private bool _canDelete;
		private bool _canDeleteOnPanel;
		private Panel _editPanel;
		private string _editView;
		private DefaultEntitySettings _defaultEntitySettings;
		private string _recordNumberField;
		private string _selectedItemIdField;
		private Panel _viewPanel;
		private Permission _newPermission;
		private Permission _deletePermission;
		private BooleanType _displayEmptyText;
		private string _emptyText;

		/// <summary>
		/// Template starts as an empty TemplateContainer and AutoAddNew as true; every other member
		/// keeps its type's default.
		/// </summary>
		public DataListSettings()
		{
			Template = new TemplateContainer();
			AutoAddNew = true;
		}
		/// <summary>
		/// Chaining to this() means Template is never null in the copy: when the source Template is
		/// null, the empty container from the default constructor stays. AutoAddNew starts true but
		/// is then overwritten by the source value. Throws NullReferenceException if
		/// dataListSettings is null.
		/// </summary>
		public DataListSettings(DataListSettings dataListSettings) : this()
		{
			if (dataListSettings.Template != null)
			{
				Template = new TemplateContainer(dataListSettings.Template);
			}
			EditView = dataListSettings.EditView;
			AutoAddNew = dataListSettings.AutoAddNew;
			RecordNumberField = dataListSettings.RecordNumberField;
			SelectedItemIdField = dataListSettings.SelectedItemIdField;
			CanAdd = dataListSettings.CanAdd;
			CanDelete = dataListSettings.CanDelete;
			CanDeleteOnPanel = dataListSettings.CanDeleteOnPanel;
			// Panels, default entity settings and permissions are copied only when present and
			// otherwise stay null, as after the default constructor.
			if (dataListSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataListSettings.AddPanel);
			}
			if (dataListSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataListSettings.EditPanel);
			}
			if (dataListSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataListSettings.ViewPanel);
			}
			if (dataListSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataListSettings.DefaultEntitySettings);
			}
			if (dataListSettings.NewPermission != null)
			{
				NewPermission = new Permission(dataListSettings.NewPermission);
			}
			if (dataListSettings.DeletePermission != null)
			{
				DeletePermission = new Permission(dataListSettings.DeletePermission);
			}
			// The empty-text pair is assigned last, straight from the source.
			DisplayEmptyText = dataListSettings.DisplayEmptyText;
			EmptyText = dataListSettings.EmptyText;
		}

		public TemplateContainer Template
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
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
		public BooleanType DisplayEmptyText
		{
			get
			{
				return _displayEmptyText;
			}
			set
			{
				_displayEmptyText = value;
			}
		}
		public string EmptyText
		{
			get
			{
				return _emptyText;
			}
			set
			{
				_emptyText = value;
			}
		}
	}
}
