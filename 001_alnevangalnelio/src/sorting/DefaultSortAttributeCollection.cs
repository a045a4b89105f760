using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting {
  /// <summary>
  /// Turns each stored entry in an Attributes collection back into a DefaultSortAttribute when the
  /// collection is loaded.
  /// </summary>
  public class DefaultSortAttributeCollection : PropertiedCollection<DefaultSortAttribute> {
    public DefaultSortAttributeCollection(string name) : base(name, createDefaultSort) { }
    public DefaultSortAttributeCollection(PropertyCollection properties) : base(properties, createDefaultSort) { }

    private static DefaultSortAttribute createDefaultSort(PropertyCollection properties) {
      return new DefaultSortAttribute(properties);
    }
  }
}
