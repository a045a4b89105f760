/*
 * Defines and handles a command that folds the project tree back to its top level. The definition
 * supplies a name, text, tooltip and icon but no shortcut. The handler is enabled only while a
 * project is loaded, and when run it marks each app, legacy report and report of that project as
 * not expanded.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class CollapseAllCommandDefinition : CommandDefinition
    {
        public const string CommandName = "Project.CollapseAll";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "Collapse All"; }
        }

        public override string ToolTip
        {
            get { return "Collapse All"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("CollapseAll.png"); }
        }

        /// <summary>
        /// Null means no keyboard shortcut is bound to this command.
        /// </summary>
        public override KeyGesture KeyGesture
        {
            get
            {
                return null;
            }
        }
    }

    [CommandHandler]
    public class CollapseAllCommandHandler : CommandHandler<CollapseAllCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public CollapseAllCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
            command.Enabled = _projectExplorer.Project != null;

            base.Update(command);
        }

        /// <summary>
        /// Project is dereferenced without a check, so this depends on Update having disabled the
        /// command while no project is loaded.
        /// </summary>
        public override Task<bool> Execute(Command command)
        {
            // Apply runs the lambda on every element; this code sets the flag only on the items
            // held directly in these three collections.
            _projectExplorer.Project.Apps.Apply(a => a.TreeIsExpanded = false);
            _projectExplorer.Project.LegacyReports.Apply(r => r.TreeIsExpanded = false);
            _projectExplorer.Project.Reports.Apply(r => r.TreeIsExpanded = false);

            return TaskUtility.Completed;
        }
    }
}
