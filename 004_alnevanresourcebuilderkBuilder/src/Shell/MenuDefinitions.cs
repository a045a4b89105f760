/*
 * Defines the shell's menu layout for Gemini through MEF exports. Each static field is a group or
 * item definition that Gemini's main menu collects. Groups hang under Gemini's Help, Tools and
 * View menus, and each command item joins a group through its command definition type. The number
 * in each definition sets its order within the parent. As a result, the release notes and update
 * check group comes before the about group in Help, and Tools lists diagnostics, technical
 * reference and ticket management in that order.
 */
using System.ComponentModel.Composition;
using Gemini.Framework.Menus;
using Gemini.Modules.MainMenu;
using alnevan.resourcebuilder.kBuilder.Shell.Commands;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public static class MenuDefinitions
    {
        [Export]
        public static MenuItemGroupDefinition HelpMainMenuGroup =
            new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.HelpMenu, 1);
        /// <summary>
        /// Order 2 places the about group below the Help group at order 1.
        /// </summary>
        [Export]
        public static MenuItemGroupDefinition HelpAboutMenuGroup =
            new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.HelpMenu, 2);

        /// <summary>
        /// Static fields initialize in textual order, so each group must be declared above the
        /// items that use it; otherwise those items would receive null.
        /// </summary>
        [Export]
        public static MenuItemGroupDefinition ToolsMainMenuGroup =
            new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.ToolsMenu, 1);
        [Export]
        public static MenuItemDefinition ToolsDiagnosticsMenuItem = 
            new CommandMenuItemDefinition<DiagnosticsCommandDefinition>(ToolsMainMenuGroup, 1);
        [Export]
        public static MenuItemDefinition TechnicalReferenceMenuItem = 
            new CommandMenuItemDefinition<TechnicalReferenceCommandDefinition>(ToolsMainMenuGroup, 2);
        [Export]
        public static MenuItemDefinition TicketManagementMenuItem = 
            new CommandMenuItemDefinition<TicketManagementCommandDefinition>(ToolsMainMenuGroup, 3);

        [Export]
        public static MenuItemDefinition ReleaseNotesMenuItem =
            new CommandMenuItemDefinition<ReleaseNotesCommandDefinition>(HelpMainMenuGroup, 1);

        [Export]
        public static MenuItemDefinition CheckUpdatesMenuItem =
            new CommandMenuItemDefinition<CheckUpdatesCommandDefinition>(HelpMainMenuGroup, 2);

        [Export]
        public static MenuItemDefinition AboutMenuItem =
            new CommandMenuItemDefinition<AboutCommandDefinition>(HelpAboutMenuGroup, 1);

        /// <summary>
        /// Order 200 places this group after any View menu groups with lower order values.
        /// </summary>
        [Export]
        public static MenuItemGroupDefinition ViewMenuGroup =
            new MenuItemGroupDefinition(Gemini.Modules.MainMenu.MenuDefinitions.ViewMenu, 200);

        /// <summary>
        /// The options command goes into Gemini's own Tools options group, not into a group defined
        /// here.
        /// </summary>
        [Export]
        public static MenuItemDefinition OpenSettingsMenuItem =
            new CommandMenuItemDefinition<OptionsCommandDefinition>(Gemini.Modules.MainMenu.MenuDefinitions.ToolsOptionsMenuGroup, 0);

        [Export]
        public static MenuItemDefinition ViewResetToolsMenuItem =
            new CommandMenuItemDefinition<ViewResetToolsCommandDefinition>(ViewMenuGroup, 2);
    }
}
