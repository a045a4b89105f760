/*
 * Serialises a View to XML and back, adding view-specific settings on top of the app-resource
 * fields that AppResourceLoaderBase handles. Loading calls the base first, then reads scalar
 * settings with GetString, GetBool and GetLong. It then hands each child block (permission, load
 * actions, controls, actions, events, styles, menus, titles, data sources, reuse, script imports,
 * scripts and hooks) to a static sub-loader. Writing mirrors this in a different order and emits
 * most optional blocks only when the value is non-null or non-empty. CreateFromParentXml resolves
 * a view that is given by reference, embedded, or absent.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Action = alnevan.galnelio.ui.action.Action;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides methods to serialze and de-serialize a <c>View</c>.
    /// </summary>
    public class ViewLoader : AppResourceLoaderBase<View>
    {
        #region Static
        /// <summary>
        /// The static constructor creates all of these sub-loaders once, and every ViewLoader
        /// instance and every call shares them.
        /// </summary>
        private static LoadActionsLoader _loadActionsLoader;
        private static PermissionLoader _permissionLoader;
        private static PositionLoader _positionLoader;
        private static ActionLoader _actionLoader;
        private static ControlLoader _controlLoader;
        private static EventLoader _eventLoader;
        private static StyleLoader _styleLoader;
        private static DataSourceLoader _dataSourceLoader;
        private static MenuLoader _menuLoader;
        private static ViewMenuLoader _viewMenuLoader;
        private static TitleLoader _titleLoader;
        /// <summary>
        /// _dataLoader and _dataSourceLoader are separate instances of the same type. The first
        /// reads the DataSources list and the second reads the single DataSource entry.
        /// </summary>
        private static DataSourceLoader _dataLoader;
        private static ReuseLoader _reuseLoader;

        private static ScriptSettingsLoader _scriptSettingsLoader;
        private static HostHookLoader _hostHookLoader;
        private static PlatformHookLoader _platformHookLoader;
        #endregion

        #region Static Constructor
        static ViewLoader()
        {
            _loadActionsLoader = new LoadActionsLoader();
            _permissionLoader = new PermissionLoader();
            _positionLoader = new PositionLoader();
            _actionLoader = new ActionLoader();
            _controlLoader = new ControlLoader();

            _eventLoader = new EventLoader();
            _styleLoader = new StyleLoader();
            _dataSourceLoader = new DataSourceLoader();
            _menuLoader = new MenuLoader();
            _viewMenuLoader = new ViewMenuLoader();
            _titleLoader = new TitleLoader();
            _dataLoader = new DataSourceLoader();
            _reuseLoader = new ReuseLoader();

            _hostHookLoader = new HostHookLoader();
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }
        #endregion

        #region Constructors
        public ViewLoader()
            : base(XName.Get("View"), XName.Get("Views"))
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Creates an <c>View</c> from an XML element stored in a parent XML element.
        /// </summary>
        public View CreateFromParentXml(XElement parentXml, string xmlName)
        {
            //by ref
            if (!string.IsNullOrEmpty(parentXml.GetString(XName.Get(xmlName))))
            {
                // A non-empty value under xmlName takes priority, even when an embedded element
                // with the same name also exists. The result is a reference-only View carrying
                // just Ref. Example: a value Orders under xmlName gives a View with Ref set to
                // Orders and every other property left at its default.
                return new View { Ref = parentXml.GetString(XName.Get(xmlName)) };
            }

            // Embedded
            if (parentXml.Element(XName.Get(xmlName)) != null)
            {
                // Reached only when there is no non-empty value under xmlName; the child element
                // is then parsed as a full View through CreateFromXml.
                return CreateFromXml(parentXml.Element(XName.Get(xmlName)));
            }

            //virtual
            return new View();
        }

        protected override void createFromXml(XElement viewXml, View view)
        {
            // This call must come first, because the view-specific reads below (such as copying
            // view.Name into view.Id.Name) use whatever the base call assigned.
            base.createFromXml(viewXml, view);

            // EnumHelper.Parse is given AllowInputWhenBusyType.Default as its fallback value; Type
            // below is given ViewType.Dynamic in the same way.
            view.AllowInputWhenBusy = EnumHelper<AllowInputWhenBusyType>.Parse(viewXml.GetString(XName.Get("AllowInputWhenBusy")), AllowInputWhenBusyType.Default);
            view.ShowCurrentListInTitle = viewXml.GetBool(XName.Get("ShowCurrentListInTitle"));
            view.ShowCurrentListItemInTitle = viewXml.GetBool(XName.Get("ShowCurrentListItemInTitle"));
            // ShowTitle and IsActionable are read with a true default, matching the true default
            // they are written with, so an element that omits them loads them as true.
            view.ShowTitle = viewXml.GetBool(XName.Get("ShowTitle"), true);
            view.IsCloseable = viewXml.GetBool(XName.Get("IsCloseable"));
            view.IsMobileReady = viewXml.GetBool(XName.Get("IsMobileReady"));
            view.AppName = viewXml.GetString(XName.Get("AppName"));
            view.Type = EnumHelper<ViewType>.Parse(viewXml.GetString(XName.Get("Type")), ViewType.Dynamic);
            view.Ref = viewXml.GetString(XName.Get("Ref"));
            // Id.Name is copied from Name rather than read from XML, so it follows whatever the
            // base call set. createXml writes Id's Description and Label but never a separate Id
            // name.
            view.Id.Name = view.Name;
            view.Id.Description = viewXml.GetString(XName.Get("Description"));
            view.Id.Label = viewXml.GetString(XName.Get("Label"));
            // IsWindow defaults to true here and is written with the same true default.
            view.IsWindow = viewXml.GetBool(XName.Get("IsWindow"), true);
            view.Title = viewXml.GetString(XName.Get("Title"));
            view.ConfigurationEnabled = viewXml.GetBool(XName.Get("ConfigurationEnabled"));
            view.IncludeProjectDirectoryContactsStatus = viewXml.GetBool(XName.Get("IncludeProjectDirectoryContactsStatus"), false);
            view.HeaderStyle = new StyleLoader().CreateFromXml(viewXml);
            view.IsActionable = viewXml.GetBool(XName.Get("IsActionable"), true);
            // The IsAnchorable, IsCollapsable, IsExpandable, IsMovable and IsResizable flags
            // default to true on load and are written with the same true default.
            view.IsAnchorable = viewXml.GetBool(XName.Get("IsAnchorable"), true);
            view.IsCollapsable = viewXml.GetBool(XName.Get("IsCollapsable"), true);
            view.IsExpandable = viewXml.GetBool(XName.Get("IsExpandable"), true);
            view.IsMovable = viewXml.GetBool(XName.Get("IsMovable"), true);
            view.IsReadonly = viewXml.GetBool(XName.Get("IsReadonly"), false);
            view.IsResizable = viewXml.GetBool(XName.Get("IsResizable"), true);
            view.ShowGridLines = viewXml.GetBool(XName.Get("ShowGridLines"), false);

            view.ModelClass = viewXml.GetString(XName.Get("ModelClass"));
            view.ViewClass = viewXml.GetString(XName.Get("ViewClass"));
            view.ItemDataSource = viewXml.GetString(XName.Get("ItemDataSource"));

            // Permission is looked up under the PermissionXml.Permission name; when that element
            // is absent, the view keeps its existing Permission.
            XElement permissionXml = viewXml.Element(PermissionXml.Permission);
            if (permissionXml != null)
            {
                view.Permission = _permissionLoader.CreateFromXml(permissionXml);
            }

            // LoadActions is replaced only when its element is present.
            XElement loadActionsXml = viewXml.Element(XName.Get("LoadActions"));
            if (loadActionsXml != null)
            {
                view.LoadActions = _loadActionsLoader.CreateFromXml(loadActionsXml);
            }

            // Position, RefreshAction, the styles, DataSource and the menus go through
            // CreateFromParentXml, which receives the whole view element and does its own lookup,
            // so those loaders handle a missing child.
            view.Position = _positionLoader.CreateFromParentXml(viewXml);

            view.RefreshAction = _actionLoader.CreateFromParentXml(viewXml, XName.Get("RefreshAction"));

            // Only Control children of Controls are read, and each one is appended to
            // view.Controls, which must already be a non-null list. Actions, Events and Titles
            // below follow the same pattern.
            XElement controlsXml = viewXml.Element(XName.Get("Controls"));
            if (controlsXml != null)
            {
                foreach (XElement controlXml in controlsXml.Elements(XName.Get("Control")))
                {
                    Control control = _controlLoader.CreateFromXml(controlXml);
                    view.Controls.Add(control);
                }
            }

            XElement actionsXml = viewXml.Element(XName.Get("Actions"));
            if (actionsXml != null)
            {
                foreach (XElement actionXml in actionsXml.Elements(XName.Get("Action")))
                {
                    Action action = _actionLoader.CreateFromXml(actionXml);
                    view.Actions.Add(action);
                }
            }

            XElement eventsXml = viewXml.Element(XName.Get("Events"));
            if (eventsXml != null)
            {
                foreach (XElement eventXml in eventsXml.Elements(XName.Get("Event")))
                {
                    Event e = _eventLoader.CreateFromXml(eventXml);
                    view.Events.Add(e);
                }
            }

            view.HeaderStyle = _styleLoader.CreateFromParentXml(viewXml, "HeaderStyle");
            view.Style = _styleLoader.CreateFromParentXml(viewXml, "Style");
            // The data source is read under the same DataSource name it is written with.
            view.DataSource = _dataSourceLoader.CreateFromParentXml(viewXml, "DataSource");
            view.Menu = _menuLoader.CreateFromParentXml(viewXml, "Menu");
            view.ModalMenu = _menuLoader.CreateFromParentXml(viewXml, "ModalMenu");

            // ViewMenus is replaced by the loaded list only when the ViewMenus element exists.
            XElement viewMenusXml = viewXml.Element(XName.Get("ViewMenus"));
            if (viewMenusXml != null)
            {
                view.ViewMenus = _viewMenuLoader.CreateListFromXml(viewMenusXml);
            }

            XElement titlesXml = viewXml.Element(XName.Get("Titles"));
            if (titlesXml != null)
            {
                foreach (XElement titleXml in titlesXml.Elements(XName.Get("Title")))
                {
                    Title title = _titleLoader.CreateFromXml(titleXml);
                    view.Titles.Add(title);
                }
            }

            // The list is materialised with ToList and replaces DataSources. The singular
            // DataSource read above is a separate property with its own element.
            XElement dataSourcesXml = viewXml.Element(XName.Get("DataSources"));
            if (dataSourcesXml != null)
            {
                view.DataSources = _dataLoader.CreateListFromXml(dataSourcesXml).ToList();
            }

            XElement reuseXml = viewXml.Element(XName.Get("Reuse"));
            if (reuseXml != null)
            {
                view.Reuse = _reuseLoader.CreateFromXml(reuseXml);
            }

            // Each Import child becomes a ScriptImport carrying only its Ref. BlockScriptImports
            // below builds BlockScriptImport objects from the same Import shape.
            XElement scriptImportsXml = viewXml.Element(XName.Get("ScriptImports"));
            if (scriptImportsXml != null)
            {
                foreach (XElement scriptImportXml in scriptImportsXml.Elements(XName.Get("Import")))
                {
                    view.ScriptImports.Add(new ScriptImport
                    {
                        Ref = scriptImportXml.GetString(XName.Get("Ref"))
                    });
                }
            }

            XElement scriptBlockImportsXml = viewXml.Element(XName.Get("BlockScriptImports"));
            if (scriptBlockImportsXml != null)
            {
                foreach (XElement scriptImportXml in scriptBlockImportsXml.Elements(XName.Get("Import")))
                {
                    view.BlockScriptImports.Add(new BlockScriptImport
                    {
                        Ref = scriptImportXml.GetString(XName.Get("Ref"))
                    });
                }
            }

            // Both scripts are read with the same ScriptSettingsLoader and false flag, and
            // createXml writes them back under the same names through CreateInParentXml.
            view.HostScript = _scriptSettingsLoader.CreateFromParentXml(viewXml, XName.Get("HostScript"), false);
            view.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(viewXml, XName.Get("PlatformScript"), false);

            XElement hostHooksXml = viewXml.Element(XName.Get("HostHooks"));
            if (hostHooksXml != null)
            {
                // AddRange appends to the view's existing hook lists instead of replacing them, so
                // any hooks already on the View are kept and the lists must be non-null.
                view.HostHooks.AddRange(_hostHookLoader.CreateListFromXml(hostHooksXml));
            }

            XElement platHooksXml = viewXml.Element(XName.Get("PlatformHooks"));
            if (platHooksXml != null)
            {
                view.PlatformHooks.AddRange(_platformHookLoader.CreateListFromXml(platHooksXml));
            }

            view.DomainShareId = viewXml.GetString(XName.Get("DomainShareId"));
            // DomainPartitionId and DomainShareEntityId are read as longs and written back with
            // SetValue under the same names.
            view.DomainPartitionId = viewXml.GetLong(XName.Get("DomainPartitionId"));
            view.DomainShareEntityId = viewXml.GetLong(XName.Get("DomainShareEntityId"));
        }

        protected override void createXml(View view, XElement viewXml)
        {
            // Writes the base fields first. The rest follows in an order that differs from the
            // load order, which createFromXml does not depend on because it looks up every child
            // by name.
            base.createXml(view, viewXml);

            // Enums are written with ToString, so their names can be parsed back by
            // EnumHelper.Parse on load.
            viewXml.SetValue(XName.Get("AllowInputWhenBusy"), view.AllowInputWhenBusy.ToString());
            // Each boolean write passes the flag's default as a third argument. ShowTitle,
            // IsWindow, IsActionable and the layout flags pass true; the rest pass false.
            viewXml.SetValue(XName.Get("ShowCurrentListInTitle"), view.ShowCurrentListInTitle, false);
            viewXml.SetValue(XName.Get("ShowCurrentListItemInTitle"), view.ShowCurrentListItemInTitle, false);
            viewXml.SetValue(XName.Get("ShowTitle"), view.ShowTitle, true);
            viewXml.SetValue(XName.Get("IsCloseable"), view.IsCloseable, false);
            viewXml.SetValue(XName.Get("IsMobileReady"), view.IsMobileReady, false);
            viewXml.SetValue(XName.Get("Permission"), view.Permission);
            viewXml.SetValue(XName.Get("AppName"), view.AppName);
            viewXml.SetValue(XName.Get("Type"), view.Type.ToString());
            viewXml.SetValue(XName.Get("Ref"), view.Ref);
            // Only Id's Description and Label are written; Id.Name is rebuilt from Name on load.
            viewXml.SetValue(XName.Get("Description"), view.Id.Description);
            viewXml.SetValue(XName.Get("Label"), view.Id.Label);
            viewXml.SetValue(XName.Get("IsWindow"), view.IsWindow, true);
            viewXml.SetValue(XName.Get("Title"), view.Title);
            // Besides the embedded Style element written further down, the style's Ref is also
            // passed as a Style value here. A null Style passes null through the null-conditional.
            viewXml.SetValue(XName.Get("Style"), view.Style?.Ref);
            viewXml.SetValue(XName.Get("ConfigurationEnabled"), view.ConfigurationEnabled, false);

            // Written only when the flag is true; a false value writes nothing and loads back as
            // false through the explicit GetBool default.
            if (view.IncludeProjectDirectoryContactsStatus)
            {
                viewXml.SetValue(XName.Get("IncludeProjectDirectoryContactsStatus"), true, false);
            }

            viewXml.SetValue(XName.Get("IsActionable"), view.IsActionable, true);
            viewXml.SetValue(XName.Get("IsAnchorable"), view.IsAnchorable, true);
            viewXml.SetValue(XName.Get("IsCollapsable"), view.IsCollapsable, true);
            viewXml.SetValue(XName.Get("IsExpandable"), view.IsExpandable, true);
            viewXml.SetValue(XName.Get("IsMovable"), view.IsMovable, true);
            viewXml.SetValue(XName.Get("IsReadonly"), view.IsReadonly, false);
            viewXml.SetValue(XName.Get("IsResizable"), view.IsResizable, true);
            viewXml.SetValue(XName.Get("ShowGridLines"), view.ShowGridLines, false);

            viewXml.SetValue(XName.Get("ModelClass"), view.ModelClass);
            viewXml.SetValue(XName.Get("ViewClass"), view.ViewClass);
            viewXml.SetValue(XName.Get("ItemDataSource"), view.ItemDataSource);

            if (view.Permission != null)
            {
                viewXml.Add(_permissionLoader.CreateXml(view.Permission));
            }

            if (view.LoadActions != null)
            {
                viewXml.Add(_loadActionsLoader.CreateXml(view.LoadActions));
            }

            // DataSources is written as a list only when it holds items; on load, a missing
            // element leaves DataSources unassigned.
            if (view.DataSources != null && view.DataSources.Any())
            {
                viewXml.Add(_dataLoader.CreateListXml(view.DataSources));
            }

            if (view.RefreshAction != null)
            {
                // RefreshAction is written under the RefreshAction name, which is where
                // CreateFromParentXml looks for it on load.
                viewXml.Add(_actionLoader.CreateXml(view.RefreshAction, XName.Get("RefreshAction")));
            }

            if (view.Style != null)
            {
                // Style and HeaderStyle are written as named child elements and read back on load
                // through CreateFromParentXml with the same names.
                viewXml.Add(_styleLoader.CreateXml(view.Style, XName.Get("Style")));
            }

            if (view.HeaderStyle != null)
            {
                viewXml.Add(_styleLoader.CreateXml(view.HeaderStyle, XName.Get("HeaderStyle")));
            }

            if (view.Position != null)
            {
                // Position is written into viewXml itself through SetParentXml, the counterpart of
                // the CreateFromParentXml call on load.
                _positionLoader.SetParentXml(viewXml, view.Position);
            }

            // The Controls element is always emitted, even when empty, and an empty Controls
            // element adds nothing on load.
            XElement controlsXml = new XElement(XName.Get("Controls"));
            foreach (Control control in view.Controls)
            {
                XElement controlXml = _controlLoader.CreateXml(control);
                controlsXml.Add(controlXml);
            }
            viewXml.Add(controlsXml);


            // Actions, Events and Titles are wrapped only when they are non-empty, and their Count
            // checks require the lists to be non-null.
            if (view.Actions.Count > 0)
            {
                XElement actionsXml = new XElement(XName.Get("Actions"));
                foreach (Action action in view.Actions)
                {
                    XElement actionXml = _actionLoader.CreateXml(action);
                    actionsXml.Add(actionXml);
                }
                viewXml.Add(actionsXml);
            }

            if (view.Events.Count > 0)
            {
                XElement eventsXml = new XElement(XName.Get("Events"));
                foreach (Event e in view.Events)
                {
                    XElement eventXml = _eventLoader.CreateXml(e);
                    eventsXml.Add(eventXml);
                }
                viewXml.Add(eventsXml);
            }

            if (view.Titles.Count > 0)
            {
                XElement titlesXml = new XElement(XName.Get("Titles"));
                foreach (Title title in view.Titles)
                {
                    XElement titleXml = _titleLoader.CreateXml(title);
                    titlesXml.Add(titleXml);
                }
                viewXml.Add(titlesXml);
            }

            // The single DataSource is written by _dataSourceLoader under the DataSource name,
            // separately from the DataSources list written above.
            if (view.DataSource != null)
            {
                viewXml.Add(_dataSourceLoader.CreateXml(view.DataSource, XName.Get("DataSource")));
            }

            if (view.Menu!=null)
            {
                // Menus are written through CreateInParentXml under the Menu and ModalMenu names,
                // which are the names CreateFromParentXml reads them from.
                _menuLoader.CreateInParentXml(viewXml, XName.Get("Menu"), view.Menu);
            }

            if (view.ModalMenu != null)
            {
                _menuLoader.CreateInParentXml(viewXml, XName.Get("ModalMenu"), view.ModalMenu);
            }

            if (view.ViewMenus != null && view.ViewMenus.Count > 0)
            {
                viewXml.Add(_viewMenuLoader.CreateListXml(view.ViewMenus));
            }

            if (view.Reuse != null)
            {
                viewXml.Add(_reuseLoader.CreateXml(view.Reuse));
            }

            if (view.ScriptImports != null && view.ScriptImports.Any())
            {
                XElement scriptImportsXml = new XElement(XName.Get("ScriptImports"));

                foreach (ScriptImport scriptImport in view.ScriptImports)
                {
                    // A null Ref produces a bare Import element with no Ref attribute. Otherwise
                    // Ref is written as an attribute, which GetString reads back on load.
                    scriptImportsXml.Add(new XElement(XName.Get("Import"),
                        scriptImport.Ref == null ? null : new XAttribute(XName.Get("Ref"), scriptImport.Ref)));
                }

                viewXml.Add(scriptImportsXml);
            }

            if (view.BlockScriptImports != null && view.BlockScriptImports.Any())
            {
                XElement scriptBlockImportsXml = new XElement(XName.Get("BlockScriptImports"));

                foreach (var scriptImport in view.BlockScriptImports)
                {
                    scriptBlockImportsXml.Add(new XElement(XName.Get("Import"),
                        scriptImport.Ref == null ? null : new XAttribute(XName.Get("Ref"), scriptImport.Ref)));
                }

                viewXml.Add(scriptBlockImportsXml);
            }

            // Both scripts are passed even when null; what gets written in that case is decided by
            // ScriptSettingsLoader.
            _scriptSettingsLoader.CreateInParentXml(viewXml, XName.Get("HostScript"), view.HostScript);
            _scriptSettingsLoader.CreateInParentXml(viewXml, XName.Get("PlatformScript"), view.PlatformScript);

            viewXml.SetValue(XName.Get("DomainShareId"), view.DomainShareId);
            viewXml.SetValue(XName.Get("DomainPartitionId"), view.DomainPartitionId);
            viewXml.SetValue(XName.Get("DomainShareEntityId"), view.DomainShareEntityId);

            // Hooks are written under the HostHooks and PlatformHooks names only when their lists
            // hold items; these are the element names read on load.
            if (view.HostHooks != null && view.HostHooks.Count > 0)
            {
                viewXml.Add(_hostHookLoader.CreateListXml(view.HostHooks, XName.Get("HostHooks")));
            }

            if (view.PlatformHooks != null && view.PlatformHooks.Count > 0)
            {
                viewXml.Add(_platformHookLoader.CreateListXml(view.PlatformHooks, XName.Get("PlatformHooks")));
            }
        }
        #endregion
    }
}
