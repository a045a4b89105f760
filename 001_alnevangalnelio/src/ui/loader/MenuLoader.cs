/*
 * Reads and writes Menu resources on top of AppResourceLoaderBase, whose createFromXml and
 * createXml are called first for the shared resource fields. A parent element can refer to a menu
 * either by a Ref value or with an inline menu element. Menu items go through MenuItemLoader and
 * compiled scripts through CompiledScriptLoader, each created per call.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MenuLoader : AppResourceLoaderBase<Menu>
    {
        public MenuLoader() : base("Menu", "Menus")
        {
        }

        /// <summary>
        /// A non-empty value named elementName yields a Menu carrying only Ref. Otherwise a child
        /// element of that name is fully parsed. With neither present the result is null, unlike
        /// ImageFileLoader, which returns an empty object.
        /// </summary>
        public Menu CreateFromParentXml(XElement parentXml, XName elementName)
        {
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new Menu() { Ref = parentXml.GetString(elementName) };
            }
            else if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }
            return null;
        }

        /// <summary>
        /// Writing counterpart of CreateFromParentXml: the menu and the element name go to
        /// CreateXml, and the result is handed to AddIfDefined on the parent.
        /// </summary>
        public void CreateInParentXml(XElement parentXml, XName elementName, Menu menu)
        {
            parentXml.AddIfDefined(CreateXml(menu, elementName));
        }

        protected override void createFromXml(XElement menuXml, Menu menu)
        {
            // The base call comes first so the shared resource fields are filled before the
            // menu-specific ones.
            base.createFromXml(menuXml, menu);

            menu.Ref = menuXml.GetString("Ref");

            menu.EntityActionListName = menuXml.GetString("EntityActionListName");

            menu.Label = menuXml.GetString("Label");
            menu.Description = menuXml.GetString("Description");

            menu.Permission = menuXml.GetString("Permission");

            menu.ParentMenu = menuXml.GetString("ParentMenu");

            var menuItemsNode = menuXml.Element(ControlXml.MenuItems);
            if (menuItemsNode != null)
            {
                MenuItemLoader menuItemLoader = new MenuItemLoader();
                // Items are appended with AddRange, so MenuItems must already be non-null.
                menu.MenuItems.AddRange(menuItemLoader.CreateListFromXml(menuItemsNode));
            }

            var compiledScriptsNode = menuXml.Element("CompiledScripts");
            if (compiledScriptsNode != null)
            {
                CompiledScriptLoader compiledScriptLoader = new CompiledScriptLoader();
                // ToList builds a new list that replaces CompiledScripts.
                menu.CompiledScripts = compiledScriptLoader.CreateListFromXml(compiledScriptsNode).ToList();
            }
        }

        protected override void createXml(Menu menu, XElement menuXml)
        {
            base.createXml(menu, menuXml);

            menuXml.SetValue("Ref", menu.Ref);

            menuXml.SetValue("EntityActionListName", menu.EntityActionListName);

            menuXml.SetValue("Label", menu.Label);
            menuXml.SetValue("Description", menu.Description);

            menuXml.SetValue("Permission", menu.Permission);

            menuXml.SetValue("ParentMenu", menu.ParentMenu);

            // Items and compiled scripts are written only when they are non-null and non-empty,
            // matching the reader, which treats both elements as optional.
            if (menu.MenuItems != null && menu.MenuItems.Count > 0)
            {
                MenuItemLoader menuItemLoader = new MenuItemLoader();
                menuXml.Add(menuItemLoader.CreateListXml(menu.MenuItems));
            }

            if (menu.CompiledScripts != null && menu.CompiledScripts.Any())
            {
                CompiledScriptLoader compiledScriptLoader = new CompiledScriptLoader();
                menuXml.Add(compiledScriptLoader.CreateListXml(menu.CompiledScripts));
            }
        }
    }
}
