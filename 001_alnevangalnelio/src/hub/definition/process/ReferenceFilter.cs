/*
 * Base for filters that carry a string Value, plus a collection that rebuilds concrete filters
 * from stored property collections by their PropertyName. Each filter can be created fresh under a
 * name or can wrap existing properties.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.process
{
  [Bindable(true)]
  public abstract class ReferenceFilter : Propertied
  {
    public ReferenceFilter(string name) : base(name) { }

    public ReferenceFilter(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    public string Value() => Properties.String(nameof(Value));

    public ReferenceFilter Value(string to)
    {
      Properties.String("Value", to);
      return this;
    }
  }

  public class ReferenceFilterCollection : PropertiedCollection<ReferenceFilter>
  {
    public ReferenceFilterCollection(string name) : base(name, createFilter) { }

    public ReferenceFilterCollection(PropertyCollection properties) : base(properties, createFilter) { }

    /// <summary>
    /// "Name" maps to NameFilter and "Extension" to ExtensionFilter. Any other name returns null,
    /// so a new filter type needs a case here that matches its constructor name.
    /// </summary>
    private static ReferenceFilter createFilter(PropertyCollection properties)
    {
      var name = properties.PropertyName;

      switch (name)
      {
        case "Name":

          return new NameFilter(properties);

        case "Extension":

          return new ExtensionFilter(properties);
      }

      return null;
    }
  }
}
