/*
 * Defines a cost settings field. It holds default tax and cost-unit entry type settings, the names
 * of their lookup lists, an app name and four labels. The two settings objects are stored as child
 * collections under "Tax" and "CostUnit" and rebuilt in onPropertiesSet, and the path getters read
 * attribute names and paths from them. List names and labels fall back to constants in Names and
 * DefaultLabels. culturize writes translated labels back into the properties.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CostConfiguration: Field<CostConfiguration>, IItemsDatatized, ICostConfigurationProvider<CostConfiguration>
    {
        /// <summary>
        /// Both are null until set or loaded from the "Tax" or "CostUnit" keys.
        /// </summary>
        private TaxEntryTypeSetting? _taxEntryType;
        private CostUnitEntryTypeSetting? _costUnitEntryType;

        public override string Type => "CostConfiguration";
        public bool RequireAttributeDef { get; } = false;

        [Bindable(true)]
        public TaxEntryTypeSetting? DefaultTaxEntryType() => _taxEntryType;
        /// <summary>
        /// Keeps the setting for the path getters and stores its properties under "Tax", the key
        /// onPropertiesSet reads. The cost-unit setter does the same under "CostUnit".
        /// </summary>
        public CostConfiguration DefaultTaxEntryType(TaxEntryTypeSetting taxEntryType)
        {
            _taxEntryType = taxEntryType;
            Properties.Properties("Tax", taxEntryType.Properties);
            return this;
        }

        [Bindable(true)]
        public CostUnitEntryTypeSetting? DefaultCostUnitEntryType() => _costUnitEntryType;
        public CostConfiguration DefaultCostUnitEntryType(CostUnitEntryTypeSetting costUnitEntryType)
        {
            _costUnitEntryType = costUnitEntryType;
            Properties.Properties("CostUnit", costUnitEntryType.Properties);
            return this;
        }

        /// <summary>
        /// Each path getter returns null when its setting has not been set or loaded.
        /// </summary>
        [Bindable(false)]
        public string? TaxEntryTypePath() => _taxEntryType?.AttributeName();
        
        [Bindable(false)]
        public string? TaxAllowsManualEntryPath() => _taxEntryType?.DefaultTaxAllowsManualEntryPath();
        
        [Bindable(false)]
        public string? DefaultTaxRatePath() => _taxEntryType?.DefaultTaxRatePath();
        
        [Bindable(false)]
        public string? CostUnitEntryTypePath() => _costUnitEntryType?.AttributeName();
        
        [Bindable(false)]
        public string? DefaultAllowItemCostUnitEntryPath() => _costUnitEntryType?.DefaultAllowItemCostUnitEntryPath();

        [Bindable(true)]
        public string? AppName() => Properties.String("AppName");

        public CostConfiguration AppName(string? appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        [Bindable(true)]
        [LookupListEditor]
        public string? TaxEntryTypeListName()
        {
            var listName = Properties.String("TaxEntryTypeListName");
            // A null or an empty stored name both fall back. For example, a stored "" yields
            // Names.TaxEntryTypeListName.
            return string.IsNullOrEmpty(listName) ? Names.TaxEntryTypeListName : listName;
        }

        public CostConfiguration TaxEntryTypeListName(string? listName)
        {
            Properties.String("TaxEntryTypeListName", listName);
            return this;
        }

        [Bindable(true)]
        [LookupListEditor]
        public string? CostUnitEntryTypeListName()
        {
            var listName = Properties.String("CostUnitEntryTypeListName");
            // Uses the same null-or-empty fallback, with Names.CostUnitEntryTypeListName as the
            // default.
            return string.IsNullOrEmpty(listName) ? Names.CostUnitEntryTypeListName : listName;
        }

        public CostConfiguration CostUnitEntryTypeListName(string? listName)
        {
            Properties.String("CostUnitEntryTypeListName", listName);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string? DefaultTaxRateLabel() => Properties.String("DefaultTaxRateLabel") ?? DefaultLabels.DefaultTaxRateLabel;

        public CostConfiguration DefaultTaxRateLabel(string? label)
        {
            Properties.String("DefaultTaxRateLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string? UpdateTaxRatesLabel() => Properties.String("UpdateTaxRatesLabel") ?? DefaultLabels.UpdateTaxRatesLabel;

        public CostConfiguration UpdateTaxRatesLabel(string? label)
        {
            Properties.String("UpdateTaxRatesLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string? TaxEntryTypeLabel() => Properties.String("TaxEntryTypeLabel") ?? DefaultLabels.TaxEntryTypeLabel;

        public CostConfiguration TaxEntryTypeLabel(string? label)
        {
            Properties.String("TaxEntryTypeLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string? CostUnitEntryTypeLabel() => Properties.String("CostUnitEntryTypeLabel") ?? DefaultLabels.CostUnitEntryTypeLabel;

        public CostConfiguration CostUnitEntryTypeLabel(string? label)
        {
            Properties.String("CostUnitEntryTypeLabel", label);
            return this;
        }

        public CostConfiguration() : base("CostConfiguration")
        {
        }

        public CostConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            if (Properties.Properties("CostUnit") is { } costUnit) _costUnitEntryType = new CostUnitEntryTypeSetting(costUnit);
            if (Properties.Properties("Tax") is { } tax) _taxEntryType = new TaxEntryTypeSetting(tax);
        }

        /// <summary>
        /// Each label getter already supplies its bracketed default when unset, so the tokenizer
        /// always gets a string. The result is then stored, so later reads return the tokenized
        /// text and not the default.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            DefaultTaxRateLabel(tokenizer(DefaultTaxRateLabel()));
            CostUnitEntryTypeLabel(tokenizer(CostUnitEntryTypeLabel()));
            TaxEntryTypeLabel(tokenizer(TaxEntryTypeLabel()));
            UpdateTaxRatesLabel(tokenizer(UpdateTaxRatesLabel()));
        }

        /// <summary>
        /// Forwards to the base unchanged.
        /// </summary>
        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef? entityDefAttributeEntityDef) => base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);

        /// <summary>
        /// Default lookup list names, returned when no list name is stored or the stored name is
        /// empty.
        /// </summary>
        public static class Names
        {
            public const string TaxEntryTypeListName = "alnevan_Cost.TaxEntryTypeLookup";
            public const string CostUnitEntryTypeListName = "alnevan_Cost.CostUnitEntryTypeLookup";
        }

        /// <summary>
        /// Default label tokens, returned until a label is stored. culturize hands them to the
        /// tokenizer.
        /// </summary>
        public static class DefaultLabels
        {
            public const string DefaultTaxRateLabel = "[AttributeDefaultTaxRateLabel]";
            public const string CostUnitEntryTypeLabel = "[AttributeCostUnitEntryTypeLabel]";
            public const string TaxEntryTypeLabel = "[AttributeTaxEntryTypeLabel]";
            public const string UpdateTaxRatesLabel = "[UpdateTaxRatesLabel]";
        }
    }
}
