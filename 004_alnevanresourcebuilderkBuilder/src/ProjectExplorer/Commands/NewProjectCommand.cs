/*
 * Creates a new, empty project after the current one has been allowed to close. Everything runs
 * inside the callback passed to the explorer's CanClose. If it reports true, the user is asked for
 * a project name, which is checked by the ApplicationService's IsValidName with a space as the
 * second argument. Open documents are then closed, and a fresh ProjectViewModel from the IoC
 * container becomes the explorer's project. Execute itself returns a completed task straight away
 * and neither waits for nor inspects any of this.
 */
using Microsoft.Win32;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using Gemini.Framework.WindowManagement;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;
using MahApps.Metro.IconPacks;
using MahApps.Metro.IconPacks.Converter;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class NewProjectCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.New.Project";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "_New Project"; }
        }

        public override string ToolTip
        {
            get { return "New Project"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("NewProject.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.N, ModifierKeys.Control);
            }
        }
    }

    [CommandHandler]
    public class NewProjectCommandHandler : CommandHandler<NewProjectCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public NewProjectCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override Task<bool> Execute(Command command)
        {
            _projectExplorer.CanClose(result =>
            {
                if (result)
                {
                    // prompt for name
                    var name = _shell.ShowInput("New Project", "Enter a name for the project:", "The name of the project is invalid.",
                        n => _shell.ApplicationService.IsValidName(n, ' '));
                    // An empty or null result from the prompt ends the command here, leaving the
                    // documents and the project as they were.
                    if (!string.IsNullOrEmpty(name))
                    {
                        // close all documents
                        if (!_shell.CloseAllDocuments(d => !(d is IRemainOpenViewModel)))
                        {
                            return;
                        }

                        // The using block disposes the TreeItemSelectedContext when it ends,
                        // including when project creation throws.
                        using (new TreeItemSelectedContext())
                        {
                            // create new project
                            var project = IoC.Get<ProjectViewModel>();
                            // The new project is set on the explorer before its name and expanded
                            // flag are assigned.
                            _projectExplorer.Project = project;
                            project.Name = name;
                            project.TreeIsExpanded = true;

                            _shell.Output("Project '" + name + "' created.", true);
                        }
                    }
                }
            });

            return TaskUtility.Completed;
        }
    }
}
