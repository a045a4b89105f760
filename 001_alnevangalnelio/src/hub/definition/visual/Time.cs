/*
 * Declares a time field that reports "Time" as its type and as its base name, with no properties
 * of its own.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class Time : Field<Time>
  {
    public override string Type
    {
      get { return Names.Time; }
    }

    public Time() : base(Names.Time)
    {
    }

    public Time(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string Time = "Time";
    }
  }
}
