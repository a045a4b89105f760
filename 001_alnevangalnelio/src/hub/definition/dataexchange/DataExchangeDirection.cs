/*
 * Data exchange direction, inbound or outbound; defaults to In.
 */
namespace alnevan.galnelio.hub.definition.dataexchange {
  public enum DataExchangeDirection {
    In,
    Out
  }
}
