/*
 * Carries the previously and currently selected view models of the inspector. Both are set once in
 * the constructor.
 */
namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class InspectorSelectionChangedEventMessage
  {
    public ViewModel Previous
    {
      get;
      private set;
    }


    public ViewModel Current
    {
      get;
      private set;
    }


    public InspectorSelectionChangedEventMessage(ViewModel previous, ViewModel current)
    {
      Previous = previous;
      Current = current;
    }
  }
}
