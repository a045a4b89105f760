/*
 * Holds two pieces of currency plumbing: Currency, a property object carrying a currency type, and
 * CurrencyProviderContext, which answers currency questions by calling a metadata provider
 * delegate. Contexts can be registered per EntityData in a process-wide concurrent dictionary, so
 * code that has only the entity can look up its context with GetContext. Every accessor invokes
 * the delegate anew and reads one member of the result, so the provider decides whether metadata
 * is cached or rebuilt on each call.
 */
using System.Linq;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using alnevan.galnelio.currency;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.condition {
    public class Currency : Propertied {
        public Currency() : base("Currency") { }

        public Currency(PropertyCollection properties) : base(properties) { }

        public CurrencyType CurrencyType() {
            // A missing CurrencyType reads as Project.
            return Properties.EnumOrDefault("CurrencyType", definition.visual.CurrencyType.Project);
        }

        public Currency CurrencyType(CurrencyType currencyType) {
            Properties.Enum("CurrencyType", currencyType);
            return this;
        }
    }

    public class CurrencyProviderContext : ThreadContext<CurrencyProviderContext> {
        /// <summary>
        /// The registry is static, so registrations are shared by all threads and stay in place
        /// until they are unregistered.
        /// </summary>
        private static ConcurrentDictionary<EntityData, CurrencyProviderContext> _contextRegistry = new ConcurrentDictionary<EntityData, CurrencyProviderContext>();
        private GetCurrencyMetadataProvider _getCurrencyMetadataProvider;

        public static void RegisterContext(EntityData entityData, CurrencyProviderContext currencyProviderContext) {
            // A second registration for the same entity replaces the first.
            _contextRegistry.AddOrUpdate(entityData, currencyProviderContext, (ed, oldContext) => currencyProviderContext);
        }

        public static void UnregisterContext(EntityData entityData, CurrencyProviderContext currencyProviderContext) {
            // Removes the entry only when the stored context is this very instance, so
            // unregistering an older context does not remove a newer one that replaced it.
            if (_contextRegistry.TryGetValue(entityData, out var entityContext) && (entityContext == currencyProviderContext)) {
                 _contextRegistry.TryRemove(entityData, out var oldContext);
            }
        }

        public static CurrencyProviderContext GetContext(EntityData entityData) {
            // Returns null when nothing is registered for the entity.
            _contextRegistry.TryGetValue(entityData, out var currencyProviderContext);
            return currencyProviderContext;
        }

        public CurrencyProviderContext(GetCurrencyMetadataProvider getCurrencyMetadataProvider, bool useThreadStatic = true) : base(useThreadStatic) {
            _getCurrencyMetadataProvider = getCurrencyMetadataProvider;
        }

        public bool HasMultipleCurrencies() {
            return _getCurrencyMetadataProvider().IsMultiCurrency;
        }

        public CurrencyDefinition DisplayCurrency() {
            return _getCurrencyMetadataProvider().DisplayCurrency;
        }

        public CurrencyDefinition ProjectCurrency() {
            return _getCurrencyMetadataProvider().ProjectCurrency;
        }

        public CurrencyDefinition DomainCurrency() {
            return _getCurrencyMetadataProvider().DomainCurrency;
        }

        public CurrencyConverter CurrencyConverter() {
            return _getCurrencyMetadataProvider().CurrencyConverter;
        }

        public IEnumerable<CurrencyDefinition> ProjectAvailableCurrencies() {
            return _getCurrencyMetadataProvider().ProjectAvailableCurrencies;
        }

        public long ProjectAvailableCurrenciesCount() {
            // Counts by enumerating the provider's sequence, invoking the delegate once per call.
            return ProjectAvailableCurrencies().Count();
        }
        public IEnumerable<CurrencyRate> CurrencyRates() {
            return _getCurrencyMetadataProvider().CurrencyRates;
        }

        public IEnumerable<CurrencyRateType> CurrencyRateTypes() {
            return _getCurrencyMetadataProvider().CurrencyRateTypes;
        }

        public CurrencyRate GetCurrencyRate(string currencyCode, long? currencyRateTypeId) {
            return _getCurrencyMetadataProvider().GetCurrencyRate(currencyCode, currencyRateTypeId);
        }
    }
}
