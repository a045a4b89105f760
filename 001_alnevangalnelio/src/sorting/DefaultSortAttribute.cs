/*
 * Wraps one attribute name of a default sort in a property collection and gives it a chaining
 * setter. The parameterless constructor uses the same collection name as DefaultSort.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.sorting {
  [Bindable(true)]
  public class DefaultSortAttribute : Propertied {
    private static class Names {
      public const string DefaultSort = "DefaultSort";
      public const string Name = "Name";
    }

    [Bindable(true)]
    public string Name() {
      return Properties.String(Names.Name);
    }

    public DefaultSortAttribute Name(string name) {
      Properties.String(Names.Name, name);

      return this;
    }

    public DefaultSortAttribute() : base(Names.DefaultSort) { }
    public DefaultSortAttribute(PropertyCollection properties) : base(properties) { }
  }
}
