/*
 * Settings for a data grid control: edit view name, search and multi-select switches, parameters,
 * grid styles, the add, edit and view panels, and default entity settings. The copy constructor
 * produces an independent copy by rebuilding each nested object through its own copy constructor
 * rather than sharing references.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
	public class DataGridSettings : ControlSettings
	{
		private string _editView;
		private BooleanType _searchable;
		private ParameterCollection _parameters;
		private bool _allowMultiSelect;
		private MultiSelectSettings _multiSelectSettings;
		private DefaultEntitySettings _defaultEntitySettings;

		private List<GridStyle> _gridStyles;
		private Panel _editPanel;
		private Panel _addPanel;
		private Panel _viewPanel;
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
		public BooleanType Searchable
		{
			get
			{
				return _searchable;
			}
			set
			{
				_searchable = value;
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
		public bool AllowMultiSelect
		{
			get
			{
				return _allowMultiSelect;
			}
			set
			{
				_allowMultiSelect = value;
			}
		}
		public MultiSelectSettings MultiSelectSettings
		{
			get
			{
				return _multiSelectSettings;
			}
			set
			{
				_multiSelectSettings = value;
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
		public List<GridStyle> GridStyles
		{
			get
			{
				return _gridStyles;
			}
			set
			{
				_gridStyles = value;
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

		/// <summary>
		/// Only GridStyles and Parameters are created up front; MultiSelectSettings, the three
		/// panels and DefaultEntitySettings stay null until assigned.
		/// </summary>
		public DataGridSettings()
		{
			GridStyles = new List<GridStyle>();
			Parameters = new ParameterCollection();
		}
		/// <summary>
		/// EditView, Searchable and AllowMultiSelect are assigned directly. Nested objects are
		/// copied only when present, so a null source panel or settings object stays null in the
		/// copy, while GridStyles and Parameters always end up as new lists, empty when the source
		/// list was null. Throws NullReferenceException if dataGridSettings is null.
		/// </summary>
		public DataGridSettings(DataGridSettings dataGridSettings)
		{
			EditView = dataGridSettings.EditView;
			Searchable = dataGridSettings.Searchable;
			AllowMultiSelect = dataGridSettings.AllowMultiSelect;
			if (dataGridSettings.MultiSelectSettings != null)
			{
				MultiSelectSettings = new MultiSelectSettings(dataGridSettings.MultiSelectSettings);
			}
			GridStyles = new List<GridStyle>();
			if (dataGridSettings.GridStyles != null)
			{
				foreach (GridStyle item in dataGridSettings.GridStyles)
				{
					GridStyles.Add(new GridStyle(item));
				}
			}
			Parameters = new ParameterCollection();
			if (dataGridSettings.Parameters != null)
			{
				foreach (Parameter parameter in dataGridSettings.Parameters)
				{
					Parameters.Add(new Parameter(parameter));
				}
			}
			if (dataGridSettings.EditPanel != null)
			{
				EditPanel = new Panel(dataGridSettings.EditPanel);
			}
			if (dataGridSettings.AddPanel != null)
			{
				AddPanel = new Panel(dataGridSettings.AddPanel);
			}
			if (dataGridSettings.ViewPanel != null)
			{
				ViewPanel = new Panel(dataGridSettings.ViewPanel);
			}
			if (dataGridSettings.DefaultEntitySettings != null)
			{
				DefaultEntitySettings = new DefaultEntitySettings(dataGridSettings.DefaultEntitySettings);
			}
		}
	}
}
