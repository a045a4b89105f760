/*
 * Time projection, named by ProjectionType.Time so ProjectionCollection can recreate it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Time : Projection
  {
    public Time() : base(ProjectionType.Time) { }

    public Time(PropertyCollection properties) : base(properties) { }
  }
}
