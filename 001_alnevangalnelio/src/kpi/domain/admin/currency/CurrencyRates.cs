/*
 * Holds currency rate records and a list wrapper for them; every rate field except the decimal
 * rate is nullable.
 */
namespace alnevan.galnelio.kpi.domain.admin.currency;

using System;
using System.Collections.Generic;
public class CurrencyRate
{
    public long? id { get; set; }
    public string currencyCode { get; set; }
    public decimal rate { get; set; }
    public bool? isActive { get; set; }
    public long? rateTypeId { get; set; }
    public DateTime? effectiveDate { get; set; }
}

public class CurrencyRateList
{
    public List<CurrencyRate> currencyRates { get; set; }

    public CurrencyRateList()
    {
        currencyRates = new List<CurrencyRate>();
    }

    public CurrencyRateList(List<CurrencyRate> rates)
    {
        // Keeps a reference to the caller's list, so a null argument leaves currencyRates null,
        // unlike the parameterless constructor.
        currencyRates = rates;
    }
}
