/*
 * Boolean projection named by ProjectionType.Boolean. Inside this namespace it shadows
 * System.Boolean.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.projection
{
  public class Boolean : Projection
  {
    public Boolean() : base(ProjectionType.Boolean) { }

    public Boolean(PropertyCollection properties) : base(properties) { }
  }
}
