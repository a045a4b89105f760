/*
 * Declares the items-field form of a time field; it reports "Time" as its type, passes the same
 * name to the base constructor and adds no settings.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
  [Bindable(true)]
  public class TimeItemsField : ItemsField<TimeItemsField>
  {
    public override string Type
    {
      get { return Names.Time; }
    }

    public TimeItemsField() : base(Names.Time)
    {
    }

    public TimeItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string Time = "Time";
    }
  }
}
