/*
 * Parameterless factory delegate that returns a currency metadata provider on demand.
 */
namespace alnevan.galnelio.hub.condition {
  public delegate ICurrencyMetadataProvider GetCurrencyMetadataProvider();
}
