/*
 * Adds a Configure SQL command that only appears while the active document is a resource view
 * model over a DataSourceBase. Running it does no SQL work itself: it publishes a
 * ConfigureSqlEventMessage on the UI thread through the event aggregator, for whatever listens for
 * that message. Because visibility depends on the active document, the constructor subscribes to
 * the shell's ActiveDocumentChanged event and asks the shell to refresh commands each time it
 * fires.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Services;
using Gemini.Framework.Threading;
using alnevan.galnelio.datasource;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Designers.EventMessages;
using alnevan.resourcebuilder.kBuilder.Documents;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Commands
{
    [CommandDefinition]
    public class ConfigureSqlCommandDefinition : CommandDefinition
    {
        public const string CommandName = "View.ConfigureSql";

        public override string Name
        {
            get { return CommandName; }
        }

        public override string Text
        {
            get { return "Configure SQL"; }
        }

        public override string ToolTip
        {
            get { return "Configure SQL"; }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("ChangeConnection.png"); }
        }

        public override KeyGesture KeyGesture
        {
            get
            {
                return null;
            }
        }
    }

    [CommandHandler]
    public class ConfigureSqlCommandHandler : CommandHandler<ConfigureSqlCommandDefinition>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ShellViewModel _shell;

        [ImportingConstructor]
        public ConfigureSqlCommandHandler(ShellViewModel shell, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _shell = shell;

            _shell.ActiveDocumentChanged += ShellActiveDocumentChanged;
        }

        /// <summary>
        /// The type check is repeated here, so running the command with any other active item
        /// publishes nothing and just returns the completed task.
        /// </summary>
        public override async Task<bool> Execute(Command command)
        {
            if (_shell.ActiveItem is IResourceViewModel<DataSourceBase>)
            {
                await _eventAggregator.PublishOnUIThreadAsync(new ConfigureSqlEventMessage());
            }

            return await TaskUtility.Completed;
        }

        /// <summary>
        /// Sets Visible rather than Enabled, so the command is hidden, not greyed out, for other
        /// documents; base.Update is not called here.
        /// </summary>
        public override void Update(Command command)
        {
            command.Visible = _shell.ActiveItem is IResourceViewModel<DataSourceBase>;
        }

        private void ShellActiveDocumentChanged(object sender, EventArgs e)
        {
            _shell.RefreshCommands();
        }
    }
}
