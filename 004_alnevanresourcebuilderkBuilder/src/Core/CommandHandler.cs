/*
 * Base class for command handlers. Run publishes a CommitBindingGroupEventMessage synchronously on
 * the current thread, so its subscribers handle it before the command executes, and then delegates
 * to Execute. Run is sealed, which leaves Execute as the only override point.
 */
using System.Threading.Tasks;

using Gemini.Framework.Commands;
using Gemini.Modules.Inspector;

using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Core
{
  public abstract class CommandHandler<TCommandDefinition> : CommandHandlerBase<TCommandDefinition> where TCommandDefinition : CommandDefinition
  {
    protected CommandHandler() : base()
    {

    }


    public sealed override Task<bool> Run(Command command)
    {
      IoC.Get<IEventAggregator>().PublishOnCurrentThread(new CommitBindingGroupEventMessage());

      return Execute(command);
    }


    public abstract Task<bool> Execute(Command command);
  }
}
