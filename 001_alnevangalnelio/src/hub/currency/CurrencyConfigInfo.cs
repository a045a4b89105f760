/*
 * Currency configuration held as a property collection, with typed wrappers cached in fields for
 * partitions, rate collections, rate groups and definitions. Each setter stores its object in a
 * field and mirrors its properties under a fixed key. Collection adders lazily create the
 * collection over a new property section on first use. When properties are assigned,
 * onPropertiesSet rebuilds the cached wrappers from whichever sections exist, so both routes give
 * the same getter results.
 */
using System;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.currency;
using alnevan.galnelio.property;
using PropertyCollection = alnevan.galnelio.property.PropertyCollection;

namespace alnevan.galnelio.hub.currency
{
	public class CurrencyConfigInfo : Propertied
	{
		/// <summary>
		/// These string values are the persisted property keys; onPropertiesSet looks sections up
		/// by them, so changing one leaves data stored under the old key unread.
		/// </summary>
		private static class Names
		{
			public const string		DomainCurrency = "DomainCurrency";
			public const string		CurrencyPartition = "CurrecyPartition";
			public const string		CurrencyRatePartition = "CurrencyRatePartition";
			public const string		CurrencyRates = "CurrencyRates";
			public const string		CurrencyRateTypes = "CurrencyRateTypes";
			public const string		CurrencyRatePartitionRateTypes = "CurrencyRatePartitionRateTypes";
			public const string		CurrencyRateGroups = "CurrencyRateGroups";
			public const string		CurrencyConfigInfo = "CurrencyConfigInfo";
			public const string		CurrencyDefinitions = "CurrencyDefinitions";
			public const string 	UseBaselineRates = "UseBaselineRates";
		}

	    private CurrencyRateCollection _currencyRates;
	    private CurrencyRateTypeCollection _currencyRateTypes;
	    private CurrencyRateTypeCollection _currencyRatePartitionRateTypes;
	    private CurrencyRateGroupCollection _currencyRateGroups;
		private CurrencyPartition _currencyPartition;
		private CurrencyRatePartition _currencyRatePartition;
		private CurrencyPartition _domainCurrency;
		private CurrencyDefinitionCollection _currencyDefinitions;


        /// <summary>
        /// Both a missing value and a stored null read as false.
        /// </summary>
        public Boolean UseBaselineRates()
        {
            return Properties.BoolOrDefault(Names.UseBaselineRates, false).GetValueOrDefault();
        }

        public CurrencyConfigInfo UseBaselineRates(Boolean useBaselineRates)
        {
            Properties.Bool(Names.UseBaselineRates, useBaselineRates);
            return this;
		}

        /// <summary>
        /// Returns null until a rate is added or a stored rates section is loaded.
        /// </summary>
        public CurrencyRateCollection CurrencyRates()
        {
            return _currencyRates;
        }

		/// <summary>
		/// The first call creates the collection over a new property section, and later calls
		/// append to it.
		/// </summary>
		public CurrencyConfigInfo CurrencyRates(CurrencyRate currencyConfig)
        {
			if (_currencyRates == null)
			{
                _currencyRates = new CurrencyRateCollection(Properties.New(Names.CurrencyRates));
			}
			_currencyRates.Add(currencyConfig);
            return this;
        }

        public CurrencyRateTypeCollection CurrencyRateTypes()
        {
            return _currencyRateTypes;
        }

		public CurrencyConfigInfo CurrencyRateTypes(CurrencyRateType currencyRate)
        {
            if (_currencyRateTypes == null)
            {
                _currencyRateTypes = new CurrencyRateTypeCollection(Properties.New(Names.CurrencyRateTypes));
            }
            _currencyRateTypes.Add(currencyRate);
            return this;
        }

        /// <summary>
        /// Separate from CurrencyRateTypes: the same item type is kept in its own section.
        /// </summary>
        public CurrencyRateTypeCollection CurrencyRatePartitionRateTypes()
        { 
            return _currencyRatePartitionRateTypes;
        }
        public CurrencyConfigInfo CurrencyRatePartitionRateTypes(CurrencyRateType currencyRate)
        {
            if (_currencyRatePartitionRateTypes == null)
            {
                _currencyRatePartitionRateTypes = new CurrencyRateTypeCollection(Properties.New(Names.CurrencyRatePartitionRateTypes));
            }
            _currencyRatePartitionRateTypes.Add(currencyRate);
            return this;
        }

        public CurrencyRateGroupCollection CurrencyRateGroups()
		{
			return _currencyRateGroups;
		}

		public CurrencyConfigInfo CurrencyRateGroups(CurrencyRateGroup currencyRateGroups)
		{
			if (_currencyRateGroups == null)
			{
				_currencyRateGroups = new CurrencyRateGroupCollection(Properties.New(Names.CurrencyRateGroups));
			}
			_currencyRateGroups.Add(currencyRateGroups);
			return this;
		}

		public CurrencyPartition CurrencyPartition()
		{
			return _currencyPartition;
		}

		/// <summary>
		/// Passing null clears both the cached partition and its stored properties.
		/// </summary>
		public CurrencyConfigInfo CurrencyPartition(CurrencyPartition defaultConfig)
        {
            _currencyPartition = defaultConfig;
            Properties.Properties(Names.CurrencyPartition, defaultConfig == null ? null : defaultConfig.Properties);
            return this;
        }

        public CurrencyRatePartition CurrencyRatePartition()
		{
			return _currencyRatePartition;
		}

		/// <summary>
		/// Follows the same pattern as CurrencyPartition: the field and the stored section are set
		/// together, and null clears both.
		/// </summary>
		public CurrencyConfigInfo CurrencyRatePartition(CurrencyRatePartition currencyRatePartition)
        {
            _currencyRatePartition = currencyRatePartition;
            Properties.Properties(Names.CurrencyRatePartition, currencyRatePartition == null ? null : currencyRatePartition.Properties);
            return this;
        }

        /// <summary>
        /// Returns null until set or loaded from a stored section.
        /// </summary>
        public CurrencyPartition DomainCurrency()
        {
            return _domainCurrency;
        }

        public CurrencyDefinitionCollection CurrencyDefinitions()
        {
            return _currencyDefinitions;
        }

        public CurrencyConfigInfo CurrencyDefinitions(CurrencyDefinition currencyDefinition)
        {
            if (_currencyDefinitions == null)
            {
                _currencyDefinitions = new CurrencyDefinitionCollection(Properties.New(Names.CurrencyDefinitions));
            }
            _currencyDefinitions.Add(currencyDefinition);
            return this;
        }

        /// <summary>
        /// Uses the same CurrencyPartition type as CurrencyPartition but a separate key, so the two
        /// are stored independently.
        /// </summary>
        public CurrencyConfigInfo DomainCurrency(CurrencyPartition domainCurrency)
        {
            _domainCurrency = domainCurrency;
            Properties.Properties(Names.DomainCurrency, domainCurrency == null ? null : domainCurrency.Properties);
            return this;
        }

		/// <summary>
		/// Without arguments, the object is named "CurrencyConfigInfo"; the string overload sets a
		/// custom name.
		/// </summary>
		public CurrencyConfigInfo():base(Names.CurrencyConfigInfo) { }
		public CurrencyConfigInfo(string name):base(name) { }
		public CurrencyConfigInfo(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Absent sections leave the matching field unchanged rather than resetting it to null.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

            var properties = Properties.Properties(Names.DomainCurrency);
            if (properties != null)
            {
                _domainCurrency = new CurrencyPartition(properties);
            }

			properties = Properties.Properties(Names.CurrencyPartition);
			if (properties != null)
			{
				_currencyPartition = new CurrencyPartition(properties);
			}

            properties = Properties.Properties(Names.CurrencyRatePartition);
            if (properties != null)
            {
                _currencyRatePartition = new CurrencyRatePartition(properties);
            }

            properties = Properties.Properties(Names.CurrencyRates);
            if (properties != null)
            {
				_currencyRates = new CurrencyRateCollection(properties);
			}

            properties = Properties.Properties(Names.CurrencyRateTypes);
            if (properties != null)
            {
                _currencyRateTypes = new CurrencyRateTypeCollection(properties);
            }

            properties = Properties.Properties(Names.CurrencyRatePartitionRateTypes);
            if (properties != null)
            {
                _currencyRatePartitionRateTypes = new CurrencyRateTypeCollection(properties);
            }

            properties = Properties.Properties(Names.CurrencyRateGroups);
			if (properties != null)
			{
				_currencyRateGroups = new CurrencyRateGroupCollection(properties);
			}

            properties = Properties.Properties(Names.CurrencyDefinitions);
            if (properties != null)
            {
                _currencyDefinitions = new CurrencyDefinitionCollection(properties);
            }
        }
    }
}
