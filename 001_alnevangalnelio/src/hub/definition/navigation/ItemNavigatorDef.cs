/*
 * Abstract base for navigator definitions, built either from a new name or from an existing
 * property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.navigation
{
  public abstract class ItemNavigatorDef : Propertied
  {
    protected ItemNavigatorDef(string name) : base(name) { }
    protected ItemNavigatorDef(PropertyCollection properties) : base(properties) { }
  }
}
