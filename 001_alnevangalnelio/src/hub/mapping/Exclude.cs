/*
 * Wraps a property collection holding one string, Path, with a getter and a fluent setter that
 * returns the same instance so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.mapping;

public class Exclude : Propertied
{
  protected class Names
  {
    public const string Exclude = "Exclude";
    public const string Path = "Path";
  };

  public string Path()
  {
    return Properties.String(Names.Path);
  }

  public Exclude Path(string path) {
    Properties.String(Names.Path, path);
    return this;
  }

  public Exclude(string name) : base(name) { }
  public Exclude(PropertyCollection properties) : base(properties) { }
}
