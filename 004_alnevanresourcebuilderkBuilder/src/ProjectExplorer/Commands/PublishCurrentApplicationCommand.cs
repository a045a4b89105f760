/*
 * Publishes the application that owns the current project tree selection, through a command bound
 * to Ctrl+P. Update and Execute find the target app the same way: the selected item cast to
 * AppViewModel, or, if it is not one, the AppViewModel that GetAncestorViewModel returns for it.
 * The command is enabled only when such an app is found and its CanPublishApplication returns
 * true. Running it calls PublishApplication on that app.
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
    public class PublishCurrentApplicationCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.PublishCurrentApplication";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            // The leading underscore makes P the access key when this text appears in a menu.
            get { return "_Publish Current Application"; }
        }

        public override string ToolTip
        {
            get { return "Publish Current Application"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Publish.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.P, ModifierKeys.Control);
            }
        }
    }

    [CommandHandler]
    public class PublishCurrentApplicationCommandHandler : CommandHandler<PublishCurrentApplicationCommandDefinition>
    {
        private readonly IShell _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public PublishCurrentApplicationCommandHandler(IShell shell, IProjectExplorer projectExplorer, IWindowManager windowManager, IEventAggregator eventAggregator)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override void Update(Command command)
        {
            // Enabling requires a loaded project and a selected item that is not the project node
            // itself; any other state falls through to the disabled branch at the end.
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
                        // Falls back to the ancestor lookup for nodes that are not apps
                        // themselves; if that also yields null, app stays null.
                        app = selectedItem.GetAncestorViewModel<AppViewModel>();
                    }

                    // == true maps the null produced by ?. on a missing app to false, so a missing
                    // app and a non-publishable app both disable the command.
                    if (app?.CanPublishApplication() == true)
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
        /// Assumes a project is loaded and does not re-run CanPublishApplication; both checks are
        /// left to Update, which keeps the command disabled otherwise.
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

                app?.PublishApplication();
            }

            return TaskUtility.Completed;
        }
    }
}
