/*
 * Asks the user to pick one of their environments and remembers the choice as the last host
 * environment. The environment names come from the shell's ApplicationService, sorted
 * alphabetically. The prompt starts on the previously saved environment when it is still offered,
 * and otherwise on the first name. After the prompt the accepted selection is stored in settings,
 * and the handler reports true.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using AppRepository.Client.Model;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using MahApps.Metro.IconPacks;
using MahApps.Metro.IconPacks.Converter;
using Microsoft.Win32;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class LaunchAlnevanCommandDefinition : CommandDefinition
    {
        public const string CommandName = "File.LaunchAlnevan";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "_Launch Alnevan"; }
        }

        public override string ToolTip
        {
            get { return "Launch Alnevan"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("alnevan_icon_128.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return new KeyGesture(Key.L, ModifierKeys.Control);
            }
        }
    }

    [CommandHandler]
    public class LaunchAlnevanCommandHandler : CommandHandler<LaunchAlnevanCommandDefinition>
    {
        private readonly ShellViewModel _shell;
        private readonly IWindowManager _windowManager;
        private readonly IProjectExplorer _projectExplorer;

        [ImportingConstructor]
        public LaunchAlnevanCommandHandler(ShellViewModel shell, IProjectExplorer projectExplorer, IWindowManager windowManager, IEventAggregator eventAggregator)
        {
            _shell = shell;
            _windowManager = windowManager;
            _projectExplorer = projectExplorer;
        }

        public override async Task<bool> Execute(Command command)
        {
            // prompt for environment
            var environments = (await _shell.ApplicationService.GetUserEnvironments()).Select(e => e.Name).OrderBy(s => s).ToArray();
            var vm = new PromptSelectionViewModel<string>(environments);
            // Example: the names Test and Dev sort to Dev, Test. A saved value of Test is
            // preselected, while a saved value of Prod, or none at all, falls back to Dev. With no
            // environments, FirstOrDefault gives null.
            if (!string.IsNullOrEmpty(Settings.Settings.LastHostEnvironment) && environments.Contains(Settings.Settings.LastHostEnvironment))
            {
                vm.SelectedItem = Settings.Settings.LastHostEnvironment;
            }
            else
            {
                vm.SelectedItem = environments.FirstOrDefault();
            }

            // Accepted is read right after this call, so the prompt must have closed and filled in
            // the view model before ShowInput returns.
            _shell.ShowInput("Launch Alnevan", "Environment:", "Environment required.",
               null, vm, null);

            if (vm.Accepted)
            {
                Settings.Settings.LastHostEnvironment = vm.SelectedItem.ToString();
            }

            // Returns true whether or not the prompt was accepted.
            return true;
        }
    }
}
