/*
 * Control settings holding a menu and a list of entity definition names. A copy gets its own list
 * and, when the source has one, a new Menu.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
	public class MultiSelectSettings : ControlSettings
	{
		private Menu _menu;
		public Menu Menu
		{
			get { return _menu; }
			set { _menu = value; }
		}

		private List<string> _entityDefs;
		public List<string> EntityDefs
		{
			get { return _entityDefs; }
			set { _entityDefs = value; }
		}

		public MultiSelectSettings()
		{
			EntityDefs = new List<string>();
		}
		public MultiSelectSettings( MultiSelectSettings settings )
		{
			EntityDefs = new List<string>();
			// The source's EntityDefs must not be null here, because List.AddRange rejects null.
			EntityDefs.AddRange( settings.EntityDefs );
			if( settings.Menu != null )
			{
				this.Menu = new Menu( settings.Menu );
			}
		}
	}
}
