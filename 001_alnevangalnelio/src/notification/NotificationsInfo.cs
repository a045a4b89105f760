/*
 * Carries a batch of notifications plus a Marker and an UnreadCount, all in the inherited
 * Properties store. The notification list is cached as a PropertiedCollection of NotificationInfo
 * bound to the nested Notifications properties. The setter appends into it, creating it on first
 * use. onPropertiesSet rebuilds it whenever a property set is attached.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.notification
{
  public class NotificationsInfo : Propertied
  {
    #region Properties

    private PropertiedCollection<NotificationInfo> _notifications;

    #endregion Properties



    #region Marker

    public long? Marker()
    {
      return Properties.LongOrDefault("Marker");
    }

    /// <summary>
    /// Takes a non-nullable long while the getter returns long?, so Marker cannot be cleared
    /// through this overload.
    /// </summary>
    public NotificationsInfo Marker(long marker)
    {
      Properties.Long("Marker", marker);

      return this;
    }

    #endregion Marker



    #region Notifications

    public IOrdered<NotificationInfo> Notifications()
    {
      // Returns the shared empty ordered list instead of the null field until a notification has
      // been added.
      return _notifications ?? OrderedHelper<NotificationInfo>.Empty;
    }

    public NotificationsInfo Notifications(IEnumerable<NotificationInfo> notifications)
    {
      // Null or empty input is a no-op, and existing entries are kept: calling this twice with two
      // items each leaves four.
      if ((notifications != null) && notifications.Any())
      {
        if (_notifications == null)
        {
          _notifications = new PropertiedCollection<NotificationInfo>(Properties.New("Notifications"));
        }
        _notifications.AddRange(notifications);
      }

      return this;
    }

    #endregion Notifications



    #region Unread Count

    public long? UnreadCount()
    {
      return Properties.LongOrDefault("UnreadCount");
    }

    public NotificationsInfo UnreadCount(long? unreadMessageCount)
    {
      Properties.Long("UnreadCount", unreadMessageCount);

      return this;
    }

    #endregion Unread Count



    #region Constructors

    public NotificationsInfo() : base("NotificationsInfo") { }
    public NotificationsInfo(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      _notifications = Properties.Properties("Notifications")?.ToPropertiedCollection<NotificationInfo>();
    }

    #endregion Propertied
  }
}
