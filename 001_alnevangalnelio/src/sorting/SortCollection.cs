/*
 * A typed, property-backed list of Sort rules whose factory wraps each PropertyCollection as a
 * Sort.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting {
  public class SortCollection : PropertiedCollection<Sort> {
    public SortCollection(string name) : base(name, createSort) { }
    public SortCollection(PropertyCollection properties) : base(properties, createSort) { }

    private static Sort createSort(PropertyCollection properties) {
      return new Sort(properties);
    }
  }
}
