using System.Collections.Generic;
using alnevan.galnelio.currency;

namespace alnevan.galnelio.hub.condition {
  /// <summary>
  /// Provides information about currency.
  /// </summary>
  public interface ICurrencyMetadataProvider {
    /// <summary>
    /// True if the project supports more than one currency.
    /// </summary>
    bool IsMultiCurrency { get; }

    /// <summary>
    /// Get or set the project display currency.  If set and it's different than the
    /// display currency then conversions will be kicked off.
    /// </summary>
    CurrencyDefinition DisplayCurrency { get; set; }

    /// <summary>
    /// The configured project currency.
    /// </summary>
    CurrencyDefinition ProjectCurrency { get; }

    /// <summary>
    /// Get the configured domain currency.
    /// </summary>
    CurrencyDefinition DomainCurrency { get; }

    /// <summary>
    /// Get the converter that can be used to convert currency.
    /// </summary>
    CurrencyConverter CurrencyConverter { get; }

    /// <summary>
    /// The currencies configured on the project to which values may be converted.
    /// </summary>
    IEnumerable<CurrencyDefinition> ProjectAvailableCurrencies { get; }

    /// <summary>
    /// Gets all of the currency rates available in the system.
    /// </summary>
    IEnumerable<CurrencyRate> CurrencyRates { get; }

    /// <summary>
    /// Gets all the currency rate types available in the system;
    /// </summary>
    IEnumerable<CurrencyRateType> CurrencyRateTypes { get; }

    /// <summary>
    /// Gets the CurrencyRate for a particular code and type.
    /// </summary>
    CurrencyRate GetCurrencyRate(string currencyCode, long? currencyRateTypeId);
  }
}
