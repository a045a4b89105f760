/*
 * Converts MenuItem trees between XML and objects. Reading first fills the simple properties, then
 * optional nested parts: a permission, EnabledWhen and VisibleWhen condition lists, an action,
 * child menu items parsed recursively by this same loader, pre-actions and, for flyout items only,
 * flyout settings. Writing emits the same properties and attaches each nested part only when it is
 * set, and for lists only when non-empty. Three helper loaders are static, built once and shared
 * by every instance, while the others are created inside each call.
 */
using alnevan.galnelio.account.preferences.loader;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MenuItemLoader : LoaderBase<MenuItem>
    {
        /// <summary>
        /// Used only by createXml; when reading a nested action, a fresh ActionLoader is created
        /// instead.
        /// </summary>
        static ActionLoader _actionLoader;
        /// <summary>
        /// Built with isPreAction true and used both to read and to write the PreActions list.
        /// </summary>
        static ActionLoader _preactionLoader;
        /// <summary>
        /// Given "FlyoutSettings" as both of its names, the same name the reader looks up as a
        /// child element.
        /// </summary>
        static ActionFlyoutControlSettingsLoader _flyoutSettingsLoader;

        /// <summary>
        /// Runs once before the type is first used, so the static loaders exist before any instance
        /// reads or writes.
        /// </summary>
        static MenuItemLoader()
        {
            _actionLoader = new ActionLoader();
            _preactionLoader = new ActionLoader(isPreAction: true);
            _flyoutSettingsLoader = new ActionFlyoutControlSettingsLoader("FlyoutSettings", "FlyoutSettings");
        }

        public MenuItemLoader() : base("MenuItem", "MenuItems")
        {
        }

        protected override void createFromXml(XElement menuItemXml, MenuItem menuItem)
        {
            menuItem.AppName = menuItemXml.GetString(ControlXml.AppName);
            menuItem.Name = menuItemXml.GetString(ControlXml.Name);
            menuItem.Label = menuItemXml.GetString(ControlXml.Label);
            menuItem.Key = menuItemXml.GetString(ControlXml.Key);

            // MenuItemType.Default is the fallback here, and createXml skips writing Type when it
            // equals Default, so such items round-trip without a Type value.
            menuItem.Type = menuItemXml.GetEnum(ControlXml.Type, MenuItemType.Default);
            menuItem.Image = menuItemXml.GetString(ControlXml.Image);

            menuItem.Parameters = menuItemXml.GetString(ControlXml.Parameters);
            menuItem.ParentMenu = menuItemXml.GetString("ParentMenu");
            menuItem.Ref = menuItemXml.GetString(ControlXml.Ref);

            // ValidateOnSubmit, Visible and Enabled pass true as their fallback and Opacity passes
            // 100. HasPermission passes none, and the writer gives it false. The writer's defaults
            // for the other four match these.
            menuItem.ValidateOnSubmit = menuItemXml.GetBool("ValidateOnSubmit", true);

            menuItem.HasPermission = menuItemXml.GetBool(ControlXml.HasPermission);
            menuItem.Visible = menuItemXml.GetBool(ControlXml.Visible, true);
            menuItem.Enabled = menuItemXml.GetBool(ControlXml.Enabled, true);

            menuItem.Opacity = menuItemXml.GetLong("Opacity", 100);

            menuItem.EntityActionListName = menuItemXml.GetString("EntityActionListName");
            menuItem.EntityActionListSource = menuItemXml.GetString("EntityActionListSource");

            menuItem.AutomationId = menuItemXml.GetString("AutomationId");


            // Permission is only assigned when the child element exists; otherwise it keeps
            // whatever value the new MenuItem already had.
            var permissionXml = menuItemXml.Element("Permission");
            if (permissionXml != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                menuItem.Permission = permissionLoader.CreateFromXml(permissionXml);
            }

            if (menuItemXml.Element(ControlXml.EnabledWhen) != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                menuItem.EnabledWhen = conditionalLoader.CreateListFromXml(menuItemXml.Element(ControlXml.EnabledWhen), true);
            }

            if (menuItemXml.Element(ControlXml.VisibleWhen) != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                menuItem.VisibleWhen = conditionalLoader.CreateListFromXml(menuItemXml.Element(ControlXml.VisibleWhen), true);
            }

            // An action can be given in two ways. A non-empty Action value is checked first and
            // becomes an Action holding only Ref. Only otherwise is a nested Action element fully
            // parsed by a new ActionLoader.
            if (!string.IsNullOrEmpty(menuItemXml.GetString(ControlXml.Action)))
            {
                menuItem.Action = new alnevan.galnelio.ui.action.Action()
                {
                    Ref = menuItemXml.GetString(ControlXml.Action),
                };
            }
            else if (menuItemXml.Element(ControlXml.Action) != null)
            {
                ActionLoader actionLoader = new ActionLoader();
                menuItem.Action = actionLoader.CreateFromXml(menuItemXml.Element(ControlXml.Action));
            }

            var menuItemsNode = menuItemXml.Element(ControlXml.MenuItems);
            if (menuItemsNode != null)
            {
                // Calls this loader's own CreateListFromXml, so nested MenuItems elements recurse
                // to any depth. The items are appended with AddRange, which needs MenuItems to be
                // non-null already.
                menuItem.MenuItems.AddRange(CreateListFromXml(menuItemsNode));
            }

            var preActionNodes = menuItemXml.Element(ControlXml.PreActions);
            if (preActionNodes != null)
            {
                // ToList builds a new list, which replaces PreActions instead of being appended to
                // it.
                menuItem.PreActions = _preactionLoader.CreateListFromXml(preActionNodes).ToList();
            }

            // FlyoutSettings is read only for Flyout items, so a FlyoutSettings element on any
            // other type is ignored. The writer emits FlyoutSettings whenever it is set, whatever
            // the Type.
            if (menuItem.Type == MenuItemType.Flyout)
            {
                var flyoutSettingsXml = menuItemXml.Element("FlyoutSettings");
                if (flyoutSettingsXml != null)
                {
                    menuItem.FlyoutSettings = _flyoutSettingsLoader.CreateFromXml(flyoutSettingsXml);
                }
            }
        }

        /// <summary>
        /// Scalar values are written first. After them come the child elements in a fixed order:
        /// Permission, Action, EnabledWhen, VisibleWhen, child MenuItems, PreActions and
        /// FlyoutSettings.
        /// </summary>
        protected override void createXml(MenuItem menuItem, XElement menuItemXml)
        {
            menuItemXml.SetValue("AppName", menuItem.AppName);
            menuItemXml.SetValue("Name", menuItem.Name);
            menuItemXml.SetValue("Label", menuItem.Label);
            menuItemXml.SetValue("Key", menuItem.Key);

            if (menuItem.Type != MenuItemType.Default)
            {
                menuItemXml.SetValue("Type", menuItem.Type);
            }

            menuItemXml.SetValue("Image", menuItem.Image);
            menuItemXml.SetValue("Opacity", menuItem.Opacity, 100);

            menuItemXml.SetValue("HasPermission", menuItem.HasPermission, false);
            menuItemXml.SetValue("Enabled", menuItem.Enabled, true);
            menuItemXml.SetValue("Visible", menuItem.Visible, true);

            menuItemXml.SetValue("Parameters", menuItem.Parameters);
            menuItemXml.SetValue("ParentMenu", menuItem.ParentMenu);
            menuItemXml.SetValue("Ref", menuItem.Ref);
            menuItemXml.SetValue("ValidateOnSubmit", menuItem.ValidateOnSubmit, true);

            menuItemXml.SetValue("EntityActionListName", menuItem.EntityActionListName);
            menuItemXml.SetValue("EntityActionListSource", menuItem.EntityActionListSource);

            menuItemXml.SetValue("AutomationId", menuItem.AutomationId);

            if (menuItem.Permission != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                menuItemXml.Add(permissionLoader.CreateXml(menuItem.Permission));
            }

            if (menuItem.Action != null)
            {
                menuItemXml.Add(_actionLoader.CreateXml(menuItem.Action));
            }

            if (menuItem.EnabledWhen != null && menuItem.EnabledWhen.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                // Condition lists are written only when they are non-null and hold at least one
                // entry, so an empty list produces no element.
                menuItemXml.Add(conditionalLoader.CreateXmlFromList(menuItem.EnabledWhen, "EnabledWhen"));
            }

            if (menuItem.VisibleWhen != null && menuItem.VisibleWhen.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                menuItemXml.Add(conditionalLoader.CreateXmlFromList(menuItem.VisibleWhen, "VisibleWhen"));
            }

            if (menuItem.MenuItems != null && menuItem.MenuItems.Count > 0)
            {
                // Child items are written by this same loader's CreateListXml, mirroring the
                // recursive read.
                menuItemXml.Add(CreateListXml(menuItem.MenuItems));
            }

            if (menuItem.PreActions != null && menuItem.PreActions.Count > 0)
            {
                menuItemXml.Add(_preactionLoader.CreateListXml(menuItem.PreActions));
            }
            if (menuItem.FlyoutSettings != null)
            {
                menuItemXml.Add(_flyoutSettingsLoader.CreateXml(menuItem.FlyoutSettings));
            }
        }
    }
}
