/*
 * Holds one per-type notification switch: a NotificationType key and an Enabled flag. Both are
 * stored in the inherited Properties and read and written through chaining overloads.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.notification
{
  public class NotificationTypeSetting : Propertied
  {
    #region Enabled

    public bool Enabled()
    {
      // Enabled reads and writes with true as the default, while Type uses Unspecified on both
      // sides.
      return Properties.BoolOrDefault("Enabled", true).Value;
    }

    public NotificationTypeSetting Enabled(bool enabled)
    {
      Properties.Bool("Enabled", enabled, true);

      return this;
    }

    #endregion Enabled



    #region Type

    public NotificationType Type()
    {
      return Properties.EnumOrDefault("Type", NotificationType.Unspecified);
    }

    public NotificationTypeSetting Type(NotificationType type)
    {
      Properties.Enum("Type", type, NotificationType.Unspecified);

      return this;
    }

    #endregion Type



    #region Constructors

    public NotificationTypeSetting() : base("NotificationTypeSetting") { }
    public NotificationTypeSetting(PropertyCollection properties) : base(properties) { }

    #endregion Constructors
  }
}
