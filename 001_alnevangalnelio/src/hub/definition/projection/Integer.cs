/*
 * Integer projection, named by ProjectionType.Integer so ProjectionCollection can rebuild it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Integer : Projection
  {
    public Integer() : base(ProjectionType.Integer) { }

    public Integer(PropertyCollection properties) : base(properties) { }
  }
}
