/*
 * Pairs a display name with a command so a labeled action can be presented as a view model; the
 * command is fixed at construction, while Name stays settable.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    public sealed class CommandViewModel : ViewModel
    {
        public override string Name { get; set; }
        public ICommand Command { get; }

        public CommandViewModel(string name, ICommand command)
        {
            Name = name;
            Command = command;
        }
    }
}
