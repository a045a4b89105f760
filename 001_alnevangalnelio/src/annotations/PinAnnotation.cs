using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations {
  /// <summary>
  /// A pin placed on a page, stored under the "Pin" property name; its values are named by
  /// PinAttribute.
  /// </summary>
  public class PinAnnotation : BaseAnnotation {
    public PinAnnotation(PropertyCollection properties) : base(properties) { }
  }
}
