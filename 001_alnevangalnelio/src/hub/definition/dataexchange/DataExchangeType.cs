/*
 * Data exchange formats; Excel is the only value and default.
 */
namespace alnevan.galnelio.hub.definition.dataexchange {
  public enum DataExchangeType {
    Excel
  }
}
