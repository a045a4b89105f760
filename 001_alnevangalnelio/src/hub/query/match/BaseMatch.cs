/*
 * Abstract base for query matches that keeps its name in the shared property collection; the
 * getter reads the "Name" key and the setter writes it and returns this so calls can be chained.
 */
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.match
{
  public abstract class BaseMatch : Propertied
  {
    public static class Names
    {
      public const string Name = "Name";
    }

    [System.ComponentModel.Bindable(true)]
    public string Name() { return Properties.String(Names.Name); }

    public BaseMatch Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    public BaseMatch(string name) : base(name) { }

    public BaseMatch(PropertyCollection properties) : base(properties) { }
  }
}
