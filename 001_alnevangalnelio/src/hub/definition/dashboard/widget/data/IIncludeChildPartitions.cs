/*
 * Reports whether child partitions are included.
 */
namespace alnevan.galnelio.hub.definition.dashboard.widget.data {
  public interface IIncludeChildPartitions {
    bool IncludeChildPartitions();
  }
}
