/*
 * Number projection, named by ProjectionType.Number so ProjectionCollection can rebuild it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Number : Projection
  {
    public Number() : base(ProjectionType.Number) { }

    public Number(PropertyCollection properties) : base(properties) { }
  }
}
