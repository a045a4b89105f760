/*
 * Holds currency definitions in a named property collection. The base is given
 * createCurrencyDefinition as the factory that wraps item properties in a CurrencyDefinition. The
 * parameterless constructor uses the name "CurrencyDefinitions", the same key CurrencyInfo stores
 * its available currencies under.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.currency
{
	public class CurrencyDefinitionCollection : PropertiedCollection<CurrencyDefinition> 
	{
		public CurrencyDefinitionCollection() 
			: base("CurrencyDefinitions", createCurrencyDefinition)
		{
		}

		public CurrencyDefinitionCollection(String collectionName) 
			: base(collectionName, createCurrencyDefinition)
		{
		}

        public CurrencyDefinitionCollection(PropertyCollection properties)
            : base(properties, createCurrencyDefinition)
        {
        }

		private static CurrencyDefinition createCurrencyDefinition(PropertyCollection properties)
		{
			return new CurrencyDefinition(properties);
		}

		private static class Names
		{
			public const string CurrencyDefinitions = "CurrencyDefinitions";
		}
	}
}
