/*
 * Installs the application that the current project tree selection belongs to, through a command
 * bound to Ctrl+I. Update and Execute resolve the target the same way: the selected tree item
 * itself when it is an AppViewModel, otherwise the AppViewModel that GetAncestorViewModel returns
 * for it. Update enables the command only when that app exists and its CanInstallApplication
 * returns true. Execute then calls InstallApplication on it.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class InstallCurrentApplicationCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.InstallCurrentApplication";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "_Install Current Application"; }
        }

        public override string ToolTip
        {
            get { return "Install Current Application"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Install.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.I, ModifierKeys.Control);
            }
        }
    }

    [CommandHandler]
    public class InstallCurrentApplicationCommandHandler : CommandHandler<InstallCurrentApplicationCommandDefinition>
    {
        private readonly IShell _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public InstallCurrentApplicationCommandHandler(IShell shell, IProjectExplorer projectExplorer, IWindowManager windowManager, IEventAggregator eventAggregator)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
            // All three conditions must hold: a project is loaded, the project node itself is not
            // the selected node, and some item is selected. Selecting the project root therefore
            // always leaves the command disabled.
            if (_projectExplorer.Project != null &&
                _projectExplorer.Project.TreeIsSelected == false &&
                _projectExplorer.Project.TreeSelectedItem != null)
            {
                var selectedItem = _projectExplorer.Project.TreeSelectedItem;
                if (selectedItem != null)
                {
                    var app = selectedItem as AppViewModel;
                    if (app == null)
                    {
                        // When the selected node is not itself an app, the app is taken from
                        // GetAncestorViewModel; a null result leaves the command disabled.
                        app = selectedItem.GetAncestorViewModel<AppViewModel>();
                    }

                    // app may be null here, so the ?. call yields a null bool?, and the comparison
                    // with true turns that into false.
                    if (app?.CanInstallApplication() == true)
                    {
                        command.Enabled = true;
                        base.Update(command);
                        return;
                    }
                }
            }

            command.Enabled = false;
            base.Update(command);
        }

        /// <summary>
        /// Execute repeats neither the CanInstallApplication test nor the null check on Project; it
        /// relies on Update having disabled the command in those cases.
        /// </summary>
        public override Task<bool> Execute(Command command)
        {
            var selectedItem = _projectExplorer.Project.TreeSelectedItem;
            if (selectedItem != null)
            {
                var app = selectedItem as AppViewModel;
                if (app == null)
                {
                    app = selectedItem.GetAncestorViewModel<AppViewModel>();
                }

                app?.InstallApplication();
            }

            return TaskUtility.Completed;
        }
    }
}
