namespace alnevan.galnelio.notification
{
  /// <summary>
  /// The kind of a notification.
  /// </summary>
  public enum NotificationType
  {
    Unspecified
  }
}
