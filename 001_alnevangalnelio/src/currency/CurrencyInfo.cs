/*
 * Bundles a project's currency setup: available currencies, rates, rate types, and the project and
 * domain currencies. Each setter keeps a typed object in a field and also writes that object's
 * properties into this instance's collection under a key from Names, so both views stay in step.
 * onPropertiesSet goes the other way, rebuilding the typed fields from the stored sub-collections
 * when the base reports that its properties were set. Getters only return the fields and build
 * nothing on demand.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyInfo : Propertied
    {
        /// <summary>
        /// Typed views of the sub-collections; each is null until its setter runs or
        /// onPropertiesSet finds its key.
        /// </summary>
        CurrencyDefinitionCollection _availableCurrencies;
        CurrencyRateCollection _currencyRates;
        CurrencyRateTypeCollection _currencyRateTypes;
        CurrencyDefinition _projectCurrency;
        CurrencyDefinition _domainCurrency;
        public CurrencyDefinitionCollection AvailableCurrencies()
        {
            return _availableCurrencies;
        }

        public CurrencyInfo AvailableCurrencies(CurrencyDefinitionCollection availableCurrencies)
        {
            _availableCurrencies = availableCurrencies;
            // A null argument clears the field and passes null to the property store.
            Properties.Properties(Names.AvailableCurrencies, availableCurrencies?.Properties);
            return this;
        }

        public CurrencyRateCollection CurrencyRates()
        {
            return _currencyRates;
        }

        public CurrencyInfo CurrencyRates(CurrencyRateCollection currencyRates)
        {
            _currencyRates = currencyRates;
            Properties.Properties(Names.CurrencyRates, currencyRates?.Properties);
            return this;
        }

        public CurrencyRateTypeCollection CurrencyRateTypes()
        {
            return _currencyRateTypes;
        }

        public CurrencyInfo CurrencyRateTypes(CurrencyRateTypeCollection currencyRateTypes)
        {
            _currencyRateTypes = currencyRateTypes;
            Properties.Properties(Names.CurrencyRateTypes, currencyRateTypes?.Properties);
            return this;
        }

        public CurrencyDefinition ProjectCurrency()
        {
            return _projectCurrency;
        }

        public CurrencyInfo ProjectCurrency(CurrencyDefinition projectCurrency)
        {
            _projectCurrency = projectCurrency;
            Properties.Properties(Names.ProjectCurrency, projectCurrency?.Properties);
            return this;
        }

        public CurrencyDefinition DomainCurrency()
        {
            return _domainCurrency;
        }

        public CurrencyInfo DomainCurrency(CurrencyDefinition domainCurrency)
        {
            _domainCurrency = domainCurrency;
            Properties.Properties(Names.DomainCurrency, domainCurrency?.Properties);
            return this;
        }

        public CurrencyInfo()
            : base(Names.CurrencyInfo)
        {

        }

        public CurrencyInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // An absent key leaves the matching field as it was rather than clearing it, so an
            // earlier object can survive a later properties update.
            var availableCurrencies = Properties.Properties(Names.AvailableCurrencies);
            if (availableCurrencies != null)
            {
                _availableCurrencies = new CurrencyDefinitionCollection(availableCurrencies);
            }

            var currencyRates = Properties.Properties(Names.CurrencyRates);
            if (currencyRates != null)
            {
                _currencyRates = new CurrencyRateCollection(currencyRates);
            }

            var currencyRateTypes = Properties.Properties(Names.CurrencyRateTypes);
            if (currencyRateTypes != null)
            {
                _currencyRateTypes = new CurrencyRateTypeCollection(currencyRateTypes);
            }

            var projectCurrency = Properties.Properties(Names.ProjectCurrency);
            if (projectCurrency != null)
            {
                _projectCurrency = new CurrencyDefinition(projectCurrency);
            }

            var domainCurrency = Properties.Properties(Names.DomainCurrency);
            if (domainCurrency != null)
            {
                _domainCurrency = new CurrencyDefinition(domainCurrency);
            }
        }

        private static class Names
        {
            public const string CurrencyInfo = "CurrencyInfo";
            /// <summary>
            /// Stored under "CurrencyDefinitions", the same name CurrencyDefinitionCollection uses
            /// by default, not under "AvailableCurrencies".
            /// </summary>
            public const string AvailableCurrencies = "CurrencyDefinitions";
            public const string ProjectCurrency = "ProjectCurrency";
            public const string DomainCurrency = "DomainCurrency";
            public const string CurrencyRates = "CurrencyRates";
            public const string CurrencyRateTypes = "CurrencyRateTypes";
        }
    }
}
