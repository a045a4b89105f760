/*
 * Opens an existing kBuilder project file chosen in a file dialog. The file is picked first, so
 * cancelling the dialog never asks the current project whether it can close. Only after a
 * confirmed choice does the explorer's CanClose callback decide whether the open proceeds. On
 * approval the shell's selection history is cleared, the project is loaded through the explorer's
 * OpenProject, and the explorer tool is shown.
 */
using Microsoft.Win32;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class OpenProjectCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.OpenProject";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "Open _Project"; }
        }

        public override string ToolTip
        {
            get { return "Open Project"; }
        }

        public override System.Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("OpenProject.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.O, ModifierKeys.Control);
            }
        }
    }

    [CommandHandler]
    public class OpenProjectCommandHandler : CommandHandler<OpenProjectCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public OpenProjectCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override async Task<bool> Execute(Command command)
        {
            // prompt for project file
            var dialog = new OpenFileDialog();
            // The filter is display text, a bar, then the pattern, so only files ending in .kbproj
            // are listed.
            dialog.Filter = "kBuilder Project (*.kbproj)|*.kbproj";
            // ShowDialog returns a nullable bool; comparing it with true treats both false and
            // null as cancelled.
            if (dialog.ShowDialog() == true)
            {
                // The flag only changes if CanClose invokes its callback before returning;
                // otherwise the open goes ahead.
                var canClose = true;
                _projectExplorer.CanClose(result => canClose = result);
                if (canClose)
                {
                    _shell.ClearSelectionHistory();

                    using (new TreeItemSelectedContext())
                    {
                        // Awaited inside the using block so the TreeItemSelectedContext is
                        // disposed only after loading has finished.
                        await _projectExplorer.OpenProject(dialog.FileName);
                    }

                    _shell.ShowTool<IProjectExplorer>();
                }
            }

            return await TaskUtility.Completed;
        }
    }
}
