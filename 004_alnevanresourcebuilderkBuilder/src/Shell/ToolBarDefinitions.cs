/*
 * Exports toolbar groups and items to MEF so the Gemini toolbar module places them on its standard
 * toolbar. Each group takes a sort order on that toolbar, and each item takes a group plus a sort
 * order inside it. The credentials item is a link whose click handler and text ShellViewModel sets
 * at runtime.
 */
using Gemini.Framework.ToolBars;
using Gemini.Modules.ToolBars;
using alnevan.resourcebuilder.kBuilder.Shell.Commands;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    /// <summary>
    /// The fields are static so ShellViewModel can reach CredentialsToolBarItem directly while MEF
    /// exports the same instances.
    /// </summary>
    public static class ToolBarDefinitions
    {
        // Groups
        [Export]
        public static ToolBarItemGroupDefinition CredentialsToolBarGroup = new ToolBarItemGroupDefinition(
            Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 1);

        /// <summary>
        /// Sort orders 1, 2, 4 and 5 place the credentials group first, then documents, main and
        /// hosts.
        /// </summary>
        [Export]
        public static ToolBarItemGroupDefinition DocumentsToolBarGroup = new ToolBarItemGroupDefinition(
            Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 2);

        [Export]
        public static ToolBarItemGroupDefinition MainToolBarGroup = new ToolBarItemGroupDefinition(
            Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 4);

        /// <summary>
        /// The hosts group has no items among these definitions.
        /// </summary>
        [Export]
        public static ToolBarItemGroupDefinition HostsToolBarGroup = new ToolBarItemGroupDefinition(
            Gemini.Modules.ToolBars.ToolBarDefinitions.StandardToolBar, 5);

        // Definitions
        [Export(typeof(ToolBarItemDefinition))]
        public static ToolBarItemLinkDefinition CredentialsToolBarItem = new ToolBarItemLinkDefinition(
            CredentialsToolBarGroup, 0);

        /// <summary>
        /// The explicit export type puts this item under the ToolBarItemDefinition contract that
        /// the toolbar module imports; the items below export under their declared field type,
        /// ToolBarItemDefinition.
        /// </summary>
        [Export(typeof(ToolBarItemDefinition))]
        public static ToolBarItemDefinition TogglePanelsVisibleToolBarItem = new CommandToolBarItemDefinition<
            TogglePanelsVisibleCommandDefinition>(DocumentsToolBarGroup, 0);

        /// <summary>
        /// Second in the documents group, after the panel-visibility toggle.
        /// </summary>
        [Export]
        public static ToolBarItemDefinition DocumentationViewerToolBarItem = new CommandToolBarItemDefinition<
            DocumentationViewerCommandDefinition>(DocumentsToolBarGroup, 1);

        /// <summary>
        /// Order 1 in the main group.
        /// </summary>
        [Export]
        public static ToolBarItemDefinition ApplicationRepositoryExplorerToolBarItem = new CommandToolBarItemDefinition<
            ApplicationRepositoryExplorerCommandDefinition>(MainToolBarGroup, 1);
    }
}
