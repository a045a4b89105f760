/*
 * Groups notification preferences: one NotificationMethods object and an ordered list of
 * NotificationTypeSetting entries. Each is kept both as a cached wrapper field and as nested
 * properties in the inherited store. Setters write through to the store. onPropertiesSet rebuilds
 * both caches from the store when a property set is attached.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.notification
{
  public class NotificationSettings : Propertied
  {
    private NotificationMethods _methods;
    private PropertiedCollection<NotificationTypeSetting> _types;

    #region Methods

    public NotificationMethods Methods()
    {
      return _methods;
    }

    public NotificationSettings Methods(NotificationMethods methods)
    {
      _methods = methods;
      // Stores the methods' nested PropertyCollection, or null when methods is null, so the store
      // and _methods stay in step.
      Properties.Properties("Methods", methods?.Properties);

      return this;
    }

    public IOrdered<NotificationTypeSetting> Types()
    {
      return _types ?? OrderedHelper<NotificationTypeSetting>.Empty;
    }

    public NotificationSettings Types(IEnumerable<NotificationTypeSetting> types)
    {
      // Appends rather than replaces. Null or empty input returns without touching _types, so no
      // nested Types collection is created for nothing.
      if ((types != null) && types.Any())
      {
        if (_types == null)
        {
          _types = new PropertiedCollection<NotificationTypeSetting>(Properties.New("Types"));
        }
        _types.AddRange(types);
      }

      return this;
    }

    #endregion



    #region Constructors

    public NotificationSettings() : base("NotificationSettings") { }
    public NotificationSettings(PropertyCollection properties) : base(properties) { }

    #endregion Constructors



    #region Propertied

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      // Resets _methods to null when the store has no Methods entry, so a wrapper built from
      // earlier properties does not linger.
      var methodsProperties = Properties.Properties("Methods");
      _methods = methodsProperties != null ? new NotificationMethods(methodsProperties) : null;

      _types = Properties.Properties("Types")?.ToPropertiedCollection<NotificationTypeSetting>();
    }

    #endregion Propertied
  }
}
