/*
 * Defines the menu command that shows the project explorer, identified by the name
 * View.ProjectExplorer.
 */
using Gemini.Framework.Commands;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands {
    [CommandDefinition]
    public class ViewProjectExplorerCommandDefinition : CommandDefinition {
        public const string CommandName = "View.ProjectExplorer";

        public override string Name {
            get { return CommandName; }
        }

        public override string Text {
            // The underscore marks P as the access key.
            get { return "_Project Explorer"; }
        }

        public override string ToolTip {
            get { return "Project Explorer"; }
        }

        public ViewProjectExplorerCommandDefinition() {
        }
    }
}
