// Stand-in for Gemini's commands (Gemini.Framework.Commands): only the members kBuilder calls.
// The command service hands out one Command per exported definition; the router finds the
// exported handler for a definition and runs it.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;

namespace Gemini.Framework.Commands
{
    public abstract class CommandDefinitionBase
    {
        public abstract string Name { get; }

        public abstract string Text { get; }

        public abstract string ToolTip { get; }

        public abstract Uri IconSource { get; }

        public abstract bool IsList { get; }
    }

    public abstract class CommandDefinition : CommandDefinitionBase
    {
        public override string Text => Name;

        public override string ToolTip => Text;

        public override Uri IconSource => null;

        public sealed override bool IsList => false;

        public virtual KeyGesture KeyGesture => null;
    }

    public abstract class CommandListDefinition : CommandDefinitionBase
    {
        public sealed override string Text => "[NotUsed]";

        public sealed override string ToolTip => "[NotUsed]";

        public sealed override Uri IconSource => null;

        public sealed override bool IsList => true;
    }

    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class CommandDefinitionAttribute : ExportAttribute
    {
        public CommandDefinitionAttribute()
            : base(typeof(CommandDefinitionBase))
        {
        }
    }

    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class CommandHandlerAttribute : ExportAttribute
    {
        public CommandHandlerAttribute()
            : base(typeof(ICommandHandler))
        {
        }
    }

    public class Command : PropertyChangedBase
    {
        private bool _visible = true;
        private bool _enabled = true;
        private bool _checked;
        private string _text;
        private string _toolTip;
        private Uri _iconSource;

        public Command(CommandDefinitionBase commandDefinition)
        {
            CommandDefinition = commandDefinition;
            _text = commandDefinition.Text;
            _toolTip = commandDefinition.ToolTip;
            _iconSource = commandDefinition.IconSource;
        }

        public CommandDefinitionBase CommandDefinition { get; }

        public bool Visible
        {
            get => _visible;
            set => Set(ref _visible, value);
        }

        public bool Enabled
        {
            get => _enabled;
            set => Set(ref _enabled, value);
        }

        public bool Checked
        {
            get => _checked;
            set => Set(ref _checked, value);
        }

        public string Text
        {
            get => _text;
            set => Set(ref _text, value);
        }

        public string ToolTip
        {
            get => _toolTip;
            set => Set(ref _toolTip, value);
        }

        public Uri IconSource
        {
            get => _iconSource;
            set => Set(ref _iconSource, value);
        }

        public object Tag { get; set; }
    }

    public interface ICommandHandler
    {
        Task<bool> Run(Command command);
    }

    public interface ICommandHandler<TCommandDefinition> : ICommandHandler
        where TCommandDefinition : CommandDefinition
    {
        void Update(Command command);
    }

    public interface ICommandListHandler<TCommandDefinition> : ICommandHandler
        where TCommandDefinition : CommandListDefinition
    {
        void Populate(Command command, List<Command> commands);
    }

    public abstract class CommandHandlerBase<TCommandDefinition> : ICommandHandler<TCommandDefinition>
        where TCommandDefinition : CommandDefinition
    {
        public virtual void Update(Command command)
        {
        }

        public abstract Task<bool> Run(Command command);
    }

    public interface ICommandService
    {
        CommandDefinitionBase GetCommandDefinition(Type commandDefinitionType);

        Command GetCommand(CommandDefinitionBase commandDefinition);
    }

    public interface ICommandRouter
    {
        ICommandHandler GetCommandHandler(CommandDefinitionBase commandDefinition);
    }

    [Export(typeof(ICommandService))]
    public class CommandService : ICommandService
    {
        private readonly Dictionary<Type, CommandDefinitionBase> _definitions;
        private readonly Dictionary<CommandDefinitionBase, Command> _commands = new Dictionary<CommandDefinitionBase, Command>();

        [ImportingConstructor]
        public CommandService([ImportMany] CommandDefinitionBase[] commandDefinitions)
        {
            _definitions = commandDefinitions.ToDictionary(d => d.GetType());
        }

        public CommandDefinitionBase GetCommandDefinition(Type commandDefinitionType)
        {
            return _definitions.TryGetValue(commandDefinitionType, out var definition) ? definition : null;
        }

        public Command GetCommand(CommandDefinitionBase commandDefinition)
        {
            if (!_commands.TryGetValue(commandDefinition, out var command))
            {
                command = new Command(commandDefinition);
                _commands.Add(commandDefinition, command);
            }
            return command;
        }
    }

    [Export(typeof(ICommandRouter))]
    public class CommandRouter : ICommandRouter
    {
        private readonly Dictionary<Type, ICommandHandler> _handlers = new Dictionary<Type, ICommandHandler>();

        [ImportingConstructor]
        public CommandRouter([ImportMany] ICommandHandler[] commandHandlers)
        {
            foreach (var handler in commandHandlers)
            {
                foreach (var contract in handler.GetType().GetInterfaces().Where(i => i.IsGenericType))
                {
                    _handlers[contract.GetGenericArguments()[0]] = handler;
                }
            }
        }

        /// <summary>
        /// Looks only among the exported handlers, keyed by definition type, whereas Gemini's
        /// router first asks the active document and other active items whether they handle the
        /// definition.
        /// </summary>
        public ICommandHandler GetCommandHandler(CommandDefinitionBase commandDefinition)
        {
            return _handlers.TryGetValue(commandDefinition.GetType(), out var handler) ? handler : null;
        }

    }
}
