/*
 * Currency rate variable with two settings, a rate type flag and a currency code, each stored in
 * Properties under the keys in Names.
 */
using alnevan.galnelio.currency;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

public class CurrencyRateVariable : Variable<CurrencyRateVariable>
{
	public CurrencyRateVariable()
		: base(Names.CurrencyRate)
	{
	}

	public CurrencyRateVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Falls back to CurrencyRateTypeFlag.Default when nothing is stored.
	/// </summary>
	public CurrencyRateTypeFlag RateType() =>
		Properties.EnumOrDefault(Names.RateType, CurrencyRateTypeFlag.Default);

	/// <summary>
	/// This setter writes the RateType key, which is the key that RateType() reads.
	/// </summary>
	public CurrencyRateVariable CurrencyType(CurrencyRateTypeFlag rateType)
	{
		Properties.Enum(Names.RateType, rateType);
		return this;
	}

	public string? CurrencyCode() => Properties.String(Names.CurrencyCode);

	public CurrencyRateVariable CurrencyCode(string? currencyCode)
	{
		Properties.String(Names.CurrencyCode, currencyCode);
		return this;
	}

	public static class Names
	{
		public const string CurrencyRate = "CurrencyRate";
		public const string RateType = "RateType";
		public const string CurrencyCode = "CurrencyCode";
	}
}
