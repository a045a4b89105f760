/*
 * List data source exposing its field definitions in order.
 */
using alnevan.galnelio.collection;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data {
  public interface IListDataSourceDef {
    IOrdered<FieldDef> FieldDefs();
  }
}
