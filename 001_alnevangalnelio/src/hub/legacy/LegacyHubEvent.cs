/*
 * Abstract base for legacy hub events; subclasses supply EventName.
 */
namespace alnevan.galnelio.hub.legacy
{
  public abstract class LegacyHubEvent
  {
    //----------------------------- Properties -------------------------------
    public virtual string EventName
    {
      get;
    }
  }
}
