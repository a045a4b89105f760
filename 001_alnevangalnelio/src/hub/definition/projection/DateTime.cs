/*
 * DateTime projection named by ProjectionType.DateTime. Inside this namespace it shadows
 * System.DateTime.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.projection
{
  public class DateTime : Projection
  {
    public DateTime() : base(ProjectionType.DateTime) { }

    public DateTime(PropertyCollection properties) : base(properties) { }
  }
}
