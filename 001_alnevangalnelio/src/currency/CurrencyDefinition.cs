/*
 * Describes one currency by code, symbol, decimal precision, numeric code, description and an
 * in-use flag, all kept in the Propertied base's property collection under the keys in Names. Each
 * setter returns the same instance so calls can chain, as Default and CurrencyConverter's
 * precision copy do.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.currency
{
	public class CurrencyDefinition : Propertied
	{
		public const int MaxSupportedPrecision = 4;

		public String Description()
		{
			return Properties.String(Names.Description);
		}

		public CurrencyDefinition Description(String description)
		{
			Properties.String(Names.Description, description);
			return this;
		}

		public String Code()
		{
			return Properties.String(Names.Code);
		}

		public CurrencyDefinition Code(String code)
		{
			Properties.String(Names.Code, code);
			return this;
		}

		public int NumericCode()
		{
			return Properties.Int(Names.NumericCode);
		}

		public CurrencyDefinition NumericCode(int numericCode)
		{
			Properties.Int(Names.NumericCode, numericCode);
			return this;
		}

		public String Symbol()
		{
			return Properties.String(Names.Symbol);
		}

		public CurrencyDefinition Symbol(String symbol)
		{
			Properties.String(Names.Symbol, symbol);
			return this;
		}

		/// <summary>
		/// Only the "zł" symbol gets a trailing space; every other symbol, including null, is
		/// returned as stored.
		/// </summary>
		public String SymbolWithSpacing()
		{
			if (Symbol() == "zł")
				return "zł ";

			return Symbol();
		}

		public int Precision()
		{
			return Properties.Int(Names.Precision);
		}

		public CurrencyDefinition Precision(int precision)
		{
			Properties.Int(Names.Precision, precision);
			return this;
		}

        public bool InUse()
        {
            // An absent or null flag reads as false.
            return Properties.BoolOrDefault(Names.InUse, false) ?? false;
        }
                
        public CurrencyDefinition InUse(bool inUse)
        {
            Properties.Bool(Names.InUse, inUse);
            return this;
        }
        
        public CurrencyDefinition()
			: base (Names.CurrencyDefinition)
		{

		}

        /// <summary>
        /// Wraps an existing property collection; CurrencyDefinitionCollection and CurrencyInfo use
        /// it when rebuilding typed objects.
        /// </summary>
        public CurrencyDefinition(PropertyCollection properties)
            : base(properties)
        {
        }

        public override string ToString() => Code();

        /// <summary>
        /// A fresh USD definition with two decimals and the "$" symbol; it is the last fallback in
        /// CurrencyConverter.GetCurrency.
        /// </summary>
        public static CurrencyDefinition Default() => new CurrencyDefinition().Code("USD").Precision(2).Symbol("$");

        private static class Names
		{
			public const string CurrencyDefinition = "CurrencyDefinition";
			public const String Description = "Description";
			public const String Code = "Code";
			public const String NumericCode = "NumericCode";
			public const String Symbol = "Symbol";
			public const String Precision = "Precision";
            public const String InUse = "InUse";
        }
	}
}
