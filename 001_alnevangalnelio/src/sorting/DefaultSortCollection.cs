/*
 * A bindable, property-backed list of DefaultSort items. The static factory passed to the base
 * class wraps a PropertyCollection as a DefaultSort.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting {
  [Bindable(true)]
  public class DefaultSortCollection : PropertiedCollection<DefaultSort> {
    public DefaultSortCollection(string name) : base(name, createDefaultSort) { }
    public DefaultSortCollection(PropertyCollection properties) : base(properties, createDefaultSort) { }

    private static DefaultSort createDefaultSort(PropertyCollection properties) {
      return new DefaultSort(properties);
    }
  }
}
