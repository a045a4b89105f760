/*
 * Describes a menu as an app resource: identifying strings, a list of MenuItem entries and a list
 * of compiled scripts. The Loader attribute ties the type to MenuLoader. The copy constructor
 * passes the source to the base class, copies the strings, and rebuilds both lists item by item,
 * so the copy does not share list instances with the source.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.ui
{
	using alnevan.galnelio.ui.loader;

	[Loader( typeof( MenuLoader ) )]
	public class Menu : AppResourceBase
	{
		private string _ref;
		private string _entityActionListName;
		private List<MenuItem> _menuItems;

		private string _permission;
		private string _label;
		private string _description;
		private string _parentMenu;
		private List<CompiledScript> _compiledScripts;

		public string Ref
		{
			get { return _ref; }
			set { _ref = value; }
		}

		public string EntityActionListName
		{
			get { return _entityActionListName; }
			set { _entityActionListName = value; }
		}

		/// <summary>
		/// This getter never returns null. Assigning null only makes the next read create a fresh
		/// empty list, and CompiledScripts works the same way.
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

		public string Permission
		{
			get { return _permission; }
			set { _permission = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string ParentMenu
		{
			get { return _parentMenu; }
			set { _parentMenu = value; }
		}

		public List<CompiledScript> CompiledScripts
		{
			get
			{
				if( _compiledScripts == null )
				{
					_compiledScripts = new List<CompiledScript>();
				}

				return _compiledScripts;
			}
			set { _compiledScripts = value; }
		}

		public Menu() : base()
		{
		}

		public Menu( Menu menu )
			: base( menu )
		{
			Ref = menu.Ref;
			EntityActionListName = menu.EntityActionListName;
			Permission = menu.Permission;
			Label = menu.Label;
			Description = menu.Description;
			ParentMenu = menu.ParentMenu;

			// Uses the backing fields so the source's lazy getters do not allocate. An empty
			// source list leaves the copy's field null, which the getter later turns into an empty
			// list.
			if( menu._menuItems?.Any() ?? false )
			{
				_menuItems = new List<MenuItem>();

				foreach( MenuItem item in menu._menuItems )
				{
					_menuItems.Add( new MenuItem( item ) );
				}
			}

			if( menu._compiledScripts?.Any() ?? false )
			{
				_compiledScripts = new List<CompiledScript>();

				foreach( CompiledScript script in menu._compiledScripts )
				{
					_compiledScripts.Add( new CompiledScript( script ) );
				}
			}
		}
	}
}
