/*
 * Control settings for a menu bar that hold the display type for its items. The copy constructor
 * copies only that value.
 */
namespace alnevan.galnelio.ui
{
	public class MenuBarSettings : ControlSettings
	{
		MenuItemDisplayType _menuItemDisplayType;

		public MenuItemDisplayType MenuItemDisplayType
		{
			get
			{
				return _menuItemDisplayType;
			}

			set
			{
				_menuItemDisplayType = value;
			}
		}

		public MenuBarSettings()
		{
		}

		public MenuBarSettings( MenuBarSettings menuBarSettings )
		{
			MenuItemDisplayType = menuBarSettings.MenuItemDisplayType;
		}
	}
}
