// Stand-in for Gemini's menu and tool bar definitions (Gemini.Framework.Menus,
// Gemini.Framework.ToolBars) and the built-in definitions kBuilder names (Gemini.Modules.*):
// only the members kBuilder calls. Definitions are plain data exported through MEF; no menu or
// tool bar is drawn.
using System;
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace Gemini.Framework.Menus
{
    public abstract class MenuDefinitionBase
    {
        public abstract int SortOrder { get; }

        public abstract string Text { get; }

        public abstract Uri IconSource { get; }

        public abstract KeyGesture KeyGesture { get; }

        public abstract CommandDefinitionBase CommandDefinition { get; }
    }

    public class MenuBarDefinition
    {
    }

    public class MenuDefinition : MenuDefinitionBase
    {
        public MenuDefinition(MenuBarDefinition menuBar, int sortOrder, string text)
        {
            MenuBar = menuBar;
            SortOrder = sortOrder;
            Text = text;
        }

        public MenuBarDefinition MenuBar { get; }

        public override int SortOrder { get; }

        public override string Text { get; }

        public override Uri IconSource => null;

        public override KeyGesture KeyGesture => null;

        public override CommandDefinitionBase CommandDefinition => null;
    }

    public class MenuItemGroupDefinition
    {
        public MenuItemGroupDefinition(MenuDefinitionBase parent, int sortOrder)
        {
            Parent = parent;
            SortOrder = sortOrder;
        }

        public MenuDefinitionBase Parent { get; }

        public int SortOrder { get; }
    }

    public abstract class MenuItemDefinition : MenuDefinitionBase
    {
        protected MenuItemDefinition(MenuItemGroupDefinition group, int sortOrder)
        {
            Group = group;
            SortOrder = sortOrder;
        }

        public MenuItemGroupDefinition Group { get; }

        public override int SortOrder { get; }
    }

    public class CommandMenuItemDefinition<TCommandDefinition> : MenuItemDefinition
        where TCommandDefinition : CommandDefinitionBase
    {
        public CommandMenuItemDefinition(MenuItemGroupDefinition group, int sortOrder)
            : base(group, sortOrder)
        {
        }

        public override string Text => CommandDefinition?.Text;

        public override Uri IconSource => CommandDefinition?.IconSource;

        /// <summary>
        /// Gemini's CommandMenuItemDefinition asks its key gesture service for the command's
        /// primary gesture; this stub instead reads KeyGesture off the definition itself and gives
        /// null when that definition is not a CommandDefinition.
        /// </summary>
        public override KeyGesture KeyGesture => (CommandDefinition as CommandDefinition)?.KeyGesture;

        /// <summary>
        /// This stub looks the definition up through the IoC container's ICommandService on every
        /// read, whereas Gemini fetches it once when the item is constructed.
        /// </summary>
        public override CommandDefinitionBase CommandDefinition =>
            Caliburn.Micro.IoC.Get<ICommandService>().GetCommandDefinition(typeof(TCommandDefinition));
    }

    public class TextMenuItemDefinition : MenuItemDefinition
    {
        public TextMenuItemDefinition(MenuItemGroupDefinition group, int sortOrder, string text, Uri iconSource = null)
            : base(group, sortOrder)
        {
            Text = text;
            IconSource = iconSource;
        }

        public override string Text { get; }

        public override Uri IconSource { get; }

        public override KeyGesture KeyGesture => null;

        public override CommandDefinitionBase CommandDefinition => null;
    }

    public class ExcludeMenuItemDefinition
    {
        public ExcludeMenuItemDefinition(MenuItemDefinition menuItemDefinitionToExclude)
        {
            MenuItemDefinitionToExclude = menuItemDefinitionToExclude;
        }

        public MenuItemDefinition MenuItemDefinitionToExclude { get; }
    }
}

namespace Gemini.Framework.ToolBars
{
    public enum ToolBarItemDisplay
    {
        IconOnly,
        IconAndText
    }

    public class ToolBarDefinition
    {
        public ToolBarDefinition(int sortOrder, string name)
        {
            SortOrder = sortOrder;
            Name = name;
        }

        public int SortOrder { get; }

        public string Name { get; }
    }

    public class ToolBarItemGroupDefinition
    {
        public ToolBarItemGroupDefinition(ToolBarDefinition toolBar, int sortOrder)
        {
            ToolBar = toolBar;
            SortOrder = sortOrder;
        }

        public ToolBarDefinition ToolBar { get; }

        public int SortOrder { get; }
    }

    public abstract class ToolBarItemDefinition
    {
        protected ToolBarItemDefinition(ToolBarItemGroupDefinition group, int sortOrder)
        {
            Group = group;
            SortOrder = sortOrder;
        }

        public ToolBarItemGroupDefinition Group { get; }

        public int SortOrder { get; }

        public abstract string Text { get; }

        public abstract Uri IconSource { get; }

        public abstract CommandDefinitionBase CommandDefinition { get; }
    }

    public class CommandToolBarItemDefinition<TCommandDefinition> : ToolBarItemDefinition
        where TCommandDefinition : CommandDefinitionBase
    {
        public CommandToolBarItemDefinition(ToolBarItemGroupDefinition group, int sortOrder, ToolBarItemDisplay display = ToolBarItemDisplay.IconOnly)
            : base(group, sortOrder)
        {
            Display = display;
        }

        public ToolBarItemDisplay Display { get; }

        public override string Text => CommandDefinition?.ToolTip;

        public override Uri IconSource => CommandDefinition?.IconSource;

        /// <summary>
        /// As with the menu item, this stub fetches the command definition on every read rather
        /// than once at construction as Gemini does.
        /// </summary>
        public override CommandDefinitionBase CommandDefinition =>
            Caliburn.Micro.IoC.Get<ICommandService>().GetCommandDefinition(typeof(TCommandDefinition));
    }

    public class ToolBarItemLinkDefinition : ToolBarItemDefinition
    {
        private string _text = string.Empty;

        public ToolBarItemLinkDefinition(ToolBarItemGroupDefinition group, int sortOrder)
            : base(group, sortOrder)
        {
        }

        public event Action Link;

        public event EventHandler TextChanged;

        public override string Text => _text;

        public override Uri IconSource => null;

        public override CommandDefinitionBase CommandDefinition => null;

        public void SetText(string text)
        {
            _text = text;
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Click()
        {
            Link?.Invoke();
        }
    }
}

namespace Gemini.Framework.Toolbars
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.MainMenu
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.Menus;

    public static class MenuDefinitions
    {
        [Export]
        public static MenuBarDefinition MainMenuBar = new MenuBarDefinition();

        [Export]
        public static MenuDefinition FileMenu = new MenuDefinition(MainMenuBar, 0, "_File");

        [Export]
        public static MenuItemGroupDefinition FileNewOpenMenuGroup = new MenuItemGroupDefinition(FileMenu, 0);

        [Export]
        public static MenuDefinition EditMenu = new MenuDefinition(MainMenuBar, 1, "_Edit");

        [Export]
        public static MenuDefinition ViewMenu = new MenuDefinition(MainMenuBar, 2, "_View");

        [Export]
        public static MenuItemGroupDefinition ViewToolsMenuGroup = new MenuItemGroupDefinition(ViewMenu, 0);

        [Export]
        public static MenuDefinition ToolsMenu = new MenuDefinition(MainMenuBar, 10, "_Tools");

        [Export]
        public static MenuItemGroupDefinition ToolsOptionsMenuGroup = new MenuItemGroupDefinition(ToolsMenu, 100);

        [Export]
        public static MenuDefinition WindowMenu = new MenuDefinition(MainMenuBar, 20, "_Window");

        [Export]
        public static MenuItemGroupDefinition WindowDocumentListMenuGroup = new MenuItemGroupDefinition(WindowMenu, 10);

        [Export]
        public static MenuDefinition HelpMenu = new MenuDefinition(MainMenuBar, 30, "_Help");
    }
}

namespace Gemini.Modules.Shell
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.Menus;

    public static class MenuDefinitions
    {
        [Export]
        public static MenuItemDefinition FileNewMenuItem = new TextMenuItemDefinition(Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup, 0, "_New");

        [Export]
        public static MenuItemDefinition FileOpenMenuItem = new TextMenuItemDefinition(Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup, 1, "_Open");

        [Export]
        public static MenuItemDefinition WindowDocumentList = new TextMenuItemDefinition(Gemini.Modules.MainMenu.MenuDefinitions.WindowDocumentListMenuGroup, 0, "_Documents");
    }
}

namespace Gemini.Modules.Toolbox
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.Menus;

    public static class MenuDefinitions
    {
        [Export]
        public static MenuItemDefinition ViewToolboxMenuItem = new TextMenuItemDefinition(Gemini.Modules.MainMenu.MenuDefinitions.ViewToolsMenuGroup, 4, "Toolbo_x");
    }
}

namespace Gemini.Modules.UndoRedo
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.Menus;

    public static class MenuDefinitions
    {
        [Export]
        public static MenuItemGroupDefinition EditUndoRedoMenuGroup = new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.EditMenu, 0);

        [Export]
        public static MenuItemDefinition EditUndoMenuItem = new TextMenuItemDefinition(EditUndoRedoMenuGroup, 0, "_Undo");

        [Export]
        public static MenuItemDefinition EditRedoMenuItem = new TextMenuItemDefinition(EditUndoRedoMenuGroup, 1, "_Redo");

        [Export]
        public static MenuItemDefinition ViewHistoryMenuItem = new TextMenuItemDefinition(Gemini.Modules.MainMenu.MenuDefinitions.ViewToolsMenuGroup, 5, "_History");
    }
}

namespace Gemini.Modules.ToolBars
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.ToolBars;

    public static class ToolBarDefinitions
    {
        [Export]
        public static ToolBarDefinition StandardToolBar = new ToolBarDefinition(0, "Standard");
    }

    public interface IToolBars
    {
        bool Visible { get; set; }
    }
}
