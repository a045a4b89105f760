/*
 * Date projection, named by ProjectionType.Date so ProjectionCollection can recreate it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Date : Projection
  {
    public Date() : base(ProjectionType.Date) { }

    public Date(PropertyCollection properties) : base(properties) { }
  }
}
