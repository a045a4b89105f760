/*
 * Static menu layout for project commands, published to Gemini's main menu through MEF exports.
 * Each entry pairs a command definition with a parent group and a sort order within that group.
 * The view tools group gets Live Entity and Project Explorer, and the File new/open group gets
 * New, Open, a Recent Projects cascade and Close. A separate File group holds Save. The cascade is
 * built in three steps: a text item, a group hanging off that item, and the command placed in that
 * group.
 */
using Gemini.Framework.Menus;

using Gemini.Modules.MainMenu;

using System.ComponentModel.Composition;

using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer
{
    public static class MenuDefinitions
    {
        #region View Menu Definitions

        public static MenuItemDefinition ViewLiveEntityMenuItem =
            new CommandMenuItemDefinition<ViewLiveEntityCommandDefinition>(
                Gemini.Modules.MainMenu.MenuDefinitions.ViewToolsMenuGroup, 4);

        [Export]
        public static MenuItemDefinition ViewProjectExplorerMenuItem =
            new CommandMenuItemDefinition<ViewProjectExplorerCommandDefinition>(
                Gemini.Modules.MainMenu.MenuDefinitions.ViewToolsMenuGroup, 5);

        #endregion

        #region File Menu Definitions

        [Export]
        public static MenuItemDefinition NewProjectMenuItem =
            new CommandMenuItemDefinition<NewProjectCommandDefinition>(
                Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup, 1);

        [Export]
        public static MenuItemDefinition OpenProjectMenuItem =
            new CommandMenuItemDefinition<OpenProjectCommandDefinition>(
                Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup, 2);

        /// <summary>
        /// Text-only parent of the Recent Projects submenu; it has no command and serves as the
        /// anchor for the cascade group below.
        /// </summary>
        [Export]
        public static MenuItemDefinition FileRecentProjectsMenuItem =
           new TextMenuItemDefinition(
               Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup,
               3,
               "_Recent Projects",
               ImageSourceHelper.GetResource("RecentProjects.png"));

        /// <summary>
        /// Static fields initialize in textual order, so this group must stay after
        /// FileRecentProjectsMenuItem or it would receive null.
        /// </summary>
        [Export]
        public static MenuItemGroupDefinition FileRecentProjectsCascadeGroup
            = new MenuItemGroupDefinition(FileRecentProjectsMenuItem, 0);

        [Export]
        public static MenuItemDefinition RecentProjectsMenuItem = new CommandMenuItemDefinition<RecentProjectsCommandDefinition>(FileRecentProjectsCascadeGroup, 0);

        [Export]
        public static MenuItemDefinition CloseProjectMenuItem =
            new CommandMenuItemDefinition<CloseProjectCommandDefinition>(
                Gemini.Modules.MainMenu.MenuDefinitions.FileNewOpenMenuGroup, 4);

        [Export]
        public static MenuItemGroupDefinition FileMainMenuGroup
            = new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.FileMenu, 1);

        [Export]
        public static MenuItemDefinition SaveProjectMenuItem =
            new CommandMenuItemDefinition<SaveProjectCommandDefinition>(FileMainMenuGroup, 1);

        #endregion
    }
}
