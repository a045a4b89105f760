/*
 * A single sort rule that pairs a property path with a direction. Both values are stored in the
 * inherited property collection, and the setters chain.
 */
using System.ComponentModel;
using alnevan.galnelio.data;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.sorting {
  [Bindable(true)]
  public class Sort : Propertied {
    public static class Names {
      public const string Sort = "Sort";
      public const string Path = "Path";
      public const string Direction = "Direction";
    }

    [Bindable(true)]
    [PathEditor()]
    public string Path() {
      return Properties.String(Names.Path);
    }

    public Sort Path(string path) {
      Properties.String(Names.Path, path);

      return this;
    }

    [Bindable(true)]
    public data.Sort.SortOrder Direction() {
      // Falls back to Ascending when no direction is stored, so a Sort given only a Path sorts
      // ascending.
      return Properties.EnumOrDefault<data.Sort.SortOrder>(Names.Direction, data.Sort.SortOrder.Ascending);
    }

    public Sort Direction(data.Sort.SortOrder direction) {
      Properties.Enum<data.Sort.SortOrder>(Names.Direction, direction);

      return this;
    }

    public Sort() : base(Names.Sort) { }
    public Sort(PropertyCollection properties) : base(properties) { }
  }
}
