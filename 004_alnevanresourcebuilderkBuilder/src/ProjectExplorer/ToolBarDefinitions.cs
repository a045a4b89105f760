/*
 * Static toolbar layout for project commands, exported through MEF for Gemini's toolbar system.
 * The standard toolbar receives a New/Open/Save group at position 0 and an active-document group
 * at position 5. A separate ProjectExplorer toolbar holds navigation, install/publish and
 * collapse-all groups at positions 0, 1 and 2. Every item shows its icon only, and the integer
 * after the group sets its order within that group.
 */
using Gemini.Framework.ToolBars;

using Gemini.Modules.ToolBars;

using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Commands;

using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer
{
    public static class ToolBarDefinitions
    {
        /// <summary>
        /// Declared first because static fields initialize in textual order and the navigation,
        /// application and tools groups read it. It is also the pane's ToolBarDefinition in
        /// ProjectExplorerViewModel.
        /// </summary>
        public static ToolBarDefinition ProjectExplorerToolBar = new ToolBarDefinition(0, "ProjectExplorer");

        /// <summary>
        /// Order 0 places this group ahead of higher-numbered groups on the standard toolbar, such
        /// as the active-document group at 5.
        /// </summary>
        [Export]
        public static ToolBarItemGroupDefinition NewOpenSaveToolBarGroup =
         new ToolBarItemGroupDefinition(Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 0);

        [Export]
        public static ToolBarItemDefinition NewToolBarItem =
          new CommandToolBarItemDefinition<NewProjectCommandDefinition>(
              NewOpenSaveToolBarGroup, 0, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemDefinition OpenToolBarItem =
          new CommandToolBarItemDefinition<OpenProjectCommandDefinition>(
              NewOpenSaveToolBarGroup, 1, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemDefinition SaveToolBarItem =
          new CommandToolBarItemDefinition<SaveProjectCommandDefinition>(
              NewOpenSaveToolBarGroup, 2, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemGroupDefinition NavigationToolBarGroup =
             new ToolBarItemGroupDefinition(ProjectExplorerToolBar, 0);

        /// <summary>
        /// Export(typeof(ToolBarItemDefinition)) names the contract explicitly; for a field of that
        /// declared type it matches the plain Export used elsewhere.
        /// </summary>
        [Export(typeof(ToolBarItemDefinition))]
        public static ToolBarItemDefinition NavigateSelectionBackToolBarItem =
          new CommandToolBarItemDefinition<NavigateSelectionBackCommandDefinition>(
              NavigationToolBarGroup, 0, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemGroupDefinition ApplicationToolBarGroup =
             new ToolBarItemGroupDefinition(ProjectExplorerToolBar, 1);

        [Export]
        public static ToolBarItemDefinition InstallCurrentApplicationToolBarItem =
          new CommandToolBarItemDefinition<InstallCurrentApplicationCommandDefinition>(
              ApplicationToolBarGroup, 0, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemDefinition PublishCurrentApplicationToolBarItem =
          new CommandToolBarItemDefinition<PublishCurrentApplicationCommandDefinition>(
              ApplicationToolBarGroup, 1, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemGroupDefinition ToolsToolBarGroup =
             new ToolBarItemGroupDefinition(ProjectExplorerToolBar, 2);

        [Export]
        public static ToolBarItemDefinition CollapseAllToolBarItem =
          new CommandToolBarItemDefinition<CollapseAllCommandDefinition>(
              ToolsToolBarGroup, 0, ToolBarItemDisplay.IconOnly);

        /// <summary>
        /// This item sits in the shell's HostsToolBarGroup at position 1 rather than in a group
        /// declared in this class.
        /// </summary>
        public static ToolBarItemDefinition LaunchAlnevanWebToolBarItem =
          new CommandToolBarItemDefinition<AlnevanWebCommandDefinition>(
              Shell.ToolBarDefinitions.HostsToolBarGroup, 1, ToolBarItemDisplay.IconOnly);

        [Export]
        public static ToolBarItemGroupDefinition ActiveDocumentToolBarGroup =
             new ToolBarItemGroupDefinition(Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 5);

        /// <summary>
        /// Slot 0 of the active-document group; the SQL configure and execute items take slots 1
        /// and 2.
        /// </summary>
        public static ToolBarItemDefinition CaptureScreenshotToolBarItem =
          new CommandToolBarItemDefinition<CaptureScreenshotCommandDefinition>(
              ActiveDocumentToolBarGroup, 0, ToolBarItemDisplay.IconOnly);

        [Export(typeof(ToolBarItemDefinition))]
        public static ToolBarItemDefinition ConfigureSqlToolBarItem =
          new CommandToolBarItemDefinition<ConfigureSqlCommandDefinition>(
              ActiveDocumentToolBarGroup, 1, ToolBarItemDisplay.IconOnly);

        [Export(typeof(ToolBarItemDefinition))]
        public static ToolBarItemDefinition ExecuteSqlToolBarItem =
          new CommandToolBarItemDefinition<ExecuteSqlCommandDefinition>(
              ActiveDocumentToolBarGroup, 2, ToolBarItemDisplay.IconOnly);
    }
}
