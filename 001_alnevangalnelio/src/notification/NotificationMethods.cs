/*
 * Holds two on/off switches, Message and Notification, in the inherited Properties store. Each is
 * read and written by an overloaded pair whose writer returns the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.notification
{
  public class NotificationMethods : Propertied
  {
    #region Message

    public bool Message()
    {
      // Both this reader and the writer below pass true as the default, so the two sides treat an
      // absent switch the same way.
      return Properties.BoolOrDefault("Message", true).Value;
    }

    public NotificationMethods Message(bool message)
    {
      Properties.Bool("Message", message, true);

      return this;
    }

    #endregion Message



    #region Notification

    public bool Notification()
    {
      return Properties.BoolOrDefault("Notification", true).Value;
    }

    public NotificationMethods Notification(bool notification)
    {
      Properties.Bool("Notification", notification, true);

      return this;
    }

    #endregion Notification



    #region Constructors

    public NotificationMethods() : base("NotificationMethods") { }
    public NotificationMethods(PropertyCollection properties) : base(properties) { }

    #endregion Constructors
  }
}
