/*
 * Loads and saves MenuBarSettings, whose only mapped setting is MenuItemDisplayType. The base
 * loader gets "MenuBarSettings" as both of its names.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MenuBarSettingsLoader : LoaderBase<MenuBarSettings>
    {
        public MenuBarSettingsLoader() : base("MenuBarSettings", "MenuBarSettings")
        {
        }

        protected override void createFromXml(XElement menuBarSettingsXml, MenuBarSettings menuBarSettings)
        {
            // MenuItemDisplayType.Default is passed to GetEnum as the fallback value, while the
            // writer passes no default.
            menuBarSettings.MenuItemDisplayType = menuBarSettingsXml.GetEnum("MenuItemDisplayType", MenuItemDisplayType.Default);
        }

        protected override void createXml(MenuBarSettings menuBarSettings, XElement menuBarSettingsXml)
        {
            menuBarSettingsXml.SetValue("MenuItemDisplayType", menuBarSettings.MenuItemDisplayType);
        }
    }
}
