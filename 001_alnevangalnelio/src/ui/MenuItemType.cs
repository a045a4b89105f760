namespace alnevan.galnelio.ui
{
	/// <summary>
	/// Apps is value 0, not Default, so an unset field reads as Apps.
	/// </summary>
	public enum MenuItemType
	{
		Apps,
		Auto,
		ButtonBar,
		Default,
        EntityActions,
        EntityActionList,
		Favorites,
		Group,
		Workflow,
        Flyout,
        Separator,

        // The menu items kBuilder's legacy templates add for an entity list and a data view.
        EntityList,
        DataView
	}
}
