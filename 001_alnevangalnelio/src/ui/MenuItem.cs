/*
 * Describes one menu entry: its action and pre-actions, display data, permission, enable and
 * visibility flags with their conditions, and nested child items that form a tree. New items start
 * enabled and visible. The copy constructor walks the tree recursively and builds new MenuItem,
 * Action, Permission and Conditional objects, so edits to the copy's lists do not reach the
 * source.
 */
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.condition;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui.action;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.ui
{
	public class MenuItem
	{
		private List<Action> _preActions;
		private Action _action;
		private string _appName;
		private bool _enabled;
		private List<Conditional> _enabledWhen;
		private bool _hasPermission;
		private string _image;
		private string _key;
		private string _label;
		private List<MenuItem> _menuItems;
		private string _name;
		private double _opacity;
		private string _parameters;
		private string _parentMenu;
		private Permission _permission;
		private string _ref;
		private MenuItemType _type;
		private bool _visible;
		private List<Conditional> _visibleWhen;
		private bool _validateOnSubmit;
		private string _entityActionListName;
		private string _entityActionListSource;
		private ActionFlyoutControlSettings _flyoutSettings;
		private string _automationId;

		/// <summary>
		/// Only Enabled and Visible are set here. Opacity and HasPermission keep their defaults of
		/// 0 and false.
		/// </summary>
		public MenuItem()
		{
			Enabled = true;
			Visible = true;
		}
		/// <summary>
		/// Copies scalar values directly and builds new instances for Action and Permission when
		/// they are present. Each non-empty list is copied element by element. Nested items recurse
		/// through this same constructor, so a three-level tree gets new objects at all three
		/// levels.
		/// </summary>
		public MenuItem( MenuItem menuItem )
		{
			if( menuItem.Action != null )
			{
				Action = new Action( menuItem.Action );
			}
			Enabled = menuItem.Enabled;
			HasPermission = menuItem.HasPermission;
			if( menuItem.Permission != null )
			{
				Permission = new Permission( menuItem.Permission );
			}
			Image = menuItem.Image;
			Key = menuItem.Key;
			Label = menuItem.Label;
			// Reads backing fields so the source's lazy getters are not triggered. An empty source
			// list leaves the copy's field null, which its getter later turns into an empty list.
			if( menuItem._menuItems?.Any() ?? false )
			{
				_menuItems = new List<MenuItem>();
				foreach( MenuItem item in menuItem._menuItems )
				{
					_menuItems.Add( new MenuItem( item ) );
				}
			}
			AppName = menuItem.AppName;
			Name = menuItem.Name;
			Opacity = menuItem.Opacity;
			Parameters = menuItem.Parameters;
			ParentMenu = menuItem.ParentMenu;
			Type = menuItem.Type;
			Visible = menuItem.Visible;
			Ref = menuItem.Ref;
			if( menuItem._enabledWhen?.Any() ?? false )
			{
				_enabledWhen = new List<Conditional>();
				foreach( Conditional enabledWhen in menuItem._enabledWhen )
				{
					_enabledWhen.Add( new Conditional( enabledWhen ) );
				}
			}
			if( menuItem._visibleWhen?.Any() ?? false )
			{
				_visibleWhen = new List<Conditional>();
				foreach( Conditional visibleWhen in menuItem._visibleWhen )
				{
					_visibleWhen.Add( new Conditional( visibleWhen ) );
				}
			}
			EntityActionListName = menuItem.EntityActionListName;
			EntityActionListSource = menuItem.EntityActionListSource;
			ValidateOnSubmit = menuItem.ValidateOnSubmit;
			if( menuItem._preActions?.Any() ?? false )
			{
				_preActions = new List<Action>();
				foreach( Action preAction in menuItem._preActions )
				{
					_preActions.Add( new Action( preAction ) );
				}
			}

			// FlyoutSettings is assigned as is, not passed through a copy constructor, unlike
			// Action and Permission.
			FlyoutSettings = menuItem.FlyoutSettings;
			AutomationId = menuItem.AutomationId;
		}

		/// <summary>
		/// Created on any read that finds null, so this getter never returns null. EnabledWhen,
		/// MenuItems and VisibleWhen follow the same pattern.
		/// </summary>
		public List<Action> PreActions
		{
			get
			{
				if( _preActions == null )
				{
					_preActions = new List<Action>();
				}

				return _preActions;
			}
			set { _preActions = value; }
		}

		public Action Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public string AppName
		{
			get
			{
				return _appName;
			}

			set
			{
				_appName = value;
			}
		}

		/// <summary>
		/// Defaults to true in the parameterless constructor, as Visible does. EnabledWhen and
		/// VisibleWhen hold conditions kept alongside these flags.
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public List<Conditional> EnabledWhen
		{
			get
			{
				if( _enabledWhen == null )
				{
					_enabledWhen = new List<Conditional>();
				}

				return _enabledWhen;
			}
			set
			{
				_enabledWhen = value;
			}
		}

		public bool HasPermission
		{
			get { return _hasPermission; }
			set { _hasPermission = value; }
		}

		public string Image
		{
			get { return _image; }
			set { _image = value; }
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		/// <summary>
		/// Child items, which make MenuItem a tree. The copy constructor duplicates this tree to
		/// any depth.
		/// </summary>
		public List<MenuItem> MenuItems
		{
			get
			{
				if( _menuItems == null )
				{
					_menuItems = new List<MenuItem>();
				}

				return _menuItems;
			}
			set { _menuItems = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Stays 0 unless set, because the parameterless constructor does not assign it.
		/// </summary>
		public double Opacity
		{
			get { return _opacity; }
			set { _opacity = value; }
		}

		public string Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}

		public string ParentMenu
		{
			get { return _parentMenu; }
			set { _parentMenu = value; }
		}

		/// <summary>
		/// The copy constructor copies this into a new Permission instance. HasPermission is a
		/// separate flag that is copied by value.
		/// </summary>
		public Permission Permission
		{
			get { return _permission; }
			set { _permission = value; }
		}

		public string Ref
		{
			get { return _ref; }
			set { _ref = value; }
		}

		public MenuItemType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public List<Conditional> VisibleWhen
		{
			get
			{
				if( _visibleWhen == null )
				{
					_visibleWhen = new List<Conditional>();
				}

				return _visibleWhen;
			}
			set
			{
				_visibleWhen = value;
			}
		}

		public bool ValidateOnSubmit
		{
			get { return _validateOnSubmit; }
			set { _validateOnSubmit = value; }
		}

		public string EntityActionListName
		{
			get { return _entityActionListName; }
			set { _entityActionListName = value; }
		}

		public string EntityActionListSource
		{
			get { return _entityActionListSource; }
			set { _entityActionListSource = value; }
		}

		public ActionFlyoutControlSettings FlyoutSettings
		{
			get { return _flyoutSettings; }
			set { _flyoutSettings = value; }
		}

		public string AutomationId
		{
			get { return _automationId; }
			set { _automationId = value; }
		}
	}
}
