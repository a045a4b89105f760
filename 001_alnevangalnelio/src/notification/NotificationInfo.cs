/*
 * Wraps a notification record over the inherited Properties store. Each value lives under a string
 * key and is exposed as an overloaded pair: a no-argument reader, and a one-argument writer that
 * returns the same instance so writes can be chained. CreatedDateTime and EntityId are read as
 * nullable values. Id and Type are read with fixed defaults so they come back as plain values.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.notification
{
  public class NotificationInfo : Propertied
  {
    #region CreatedDateTime

    public DateTime? CreatedDateTime()
    {
      return Properties.DateTimeOrDefault("CreatedDateTime");
    }

    public NotificationInfo CreatedDateTime(DateTime? createdDateTime)
    {
      Properties.DateTime("CreatedDateTime", createdDateTime);

      return this;
    }

    #endregion CreatedDateTime



    #region EntityId

    public long? EntityId()
    {
      return Properties.LongOrDefault("EntityId");
    }

    public NotificationInfo EntityId(long? entityId)
    {
      Properties.Long("EntityId", entityId);

      return this;
    }

    #endregion EntityId



    #region Id

    public long Id()
    {
      // Reads with 0 as the default and unwraps with .Value, so the getter returns a plain long
      // rather than long?.
      return Properties.LongOrDefault("Id", 0).Value;
    }

    public NotificationInfo Id(long id)
    {
      Properties.Long("Id", id);

      return this;
    }

    #endregion Id



    #region Link

    public string Link()
    {
      return Properties.String("Link");
    }

    public NotificationInfo Link(string link)
    {
      Properties.String("Link", link);

      return this;
    }

    #endregion Link



    #region Message

    public string Message()
    {
      return Properties.String("Message");
    }

    public NotificationInfo Message(string message)
    {
      Properties.String("Message", message);

      return this;
    }

    #endregion Message



    #region Title

    public string Title()
    {
      return Properties.String("Title");
    }

    public NotificationInfo Title(string title)
    {
      Properties.String("Title", title);

      return this;
    }

    #endregion Title



    #region Type

    public NotificationType Type()
    {
      return Properties.EnumOrDefault("Type", NotificationType.Unspecified);
    }

    public NotificationInfo Type(NotificationType type)
    {
      // Passes Unspecified as the writer's default, the same value the getter reads with, so
      // reader and writer agree on what counts as the default.
      Properties.Enum("Type", type, NotificationType.Unspecified);

      return this;
    }

    #endregion Type



    #region Constructors

    /// <summary>
    /// The parameterless constructor starts a store named "NotificationInfo". The other constructor
    /// wraps a PropertyCollection that already holds values.
    /// </summary>
    public NotificationInfo() : base("NotificationInfo") { }
    public NotificationInfo(PropertyCollection properties) : base(properties) { }

    #endregion Constructors
  }
}
