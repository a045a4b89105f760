/*
 * Currency rate kinds explicitly numbered 0 to 2, with Default as 0.
 */
namespace alnevan.galnelio.currency
{
  public enum CurrencyRateTypeFlag
  {
    Default = 0,
    Baseline = 1,
    Floating = 2
  }
}
