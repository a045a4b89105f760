/*
 * Typed collection of Deactivate items, built from a name or from existing properties;
 * createDeactivate turns each property collection into an item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class DeactivateCollection : PropertiedCollection<Deactivate>
    {
      public DeactivateCollection (string name) : base (name, createDeactivate) {}
      public DeactivateCollection (PropertyCollection properties) : base (properties, createDeactivate) {}

      private static Deactivate createDeactivate(PropertyCollection properties) { return new Deactivate (properties); }
    }
}
