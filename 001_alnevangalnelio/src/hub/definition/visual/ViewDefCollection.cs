/*
 * Holds ViewDef entries in a property-backed collection, wrapping each entry's PropertyCollection
 * in a ViewDef through the createViewDef factory that both constructors pass on.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
  public class ViewDefCollection : PropertiedCollection<ViewDef>
  {
    public ViewDefCollection(string name) : base(name, createViewDef)
    {
    }

    public ViewDefCollection(PropertyCollection properties) : base(properties, createViewDef)
    {
    }

    private static ViewDef createViewDef(PropertyCollection properties)
    {
      return new ViewDef(properties);
    }
  }
}
