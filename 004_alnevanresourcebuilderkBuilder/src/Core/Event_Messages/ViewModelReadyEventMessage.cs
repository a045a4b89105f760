/*
 * Wraps one TViewModel value in a message object; the value is set by the constructor or an
 * initializer and cannot be changed afterward.
 */
namespace alnevan.resourcebuilder.kBuilder.Core.Event_Messages;

public sealed class ViewModelReadyEventMessage<TViewModel>
{
    public TViewModel ViewModel { get; init; }

    public ViewModelReadyEventMessage(TViewModel viewModel)
    {
        ViewModel = viewModel;
    }
}
