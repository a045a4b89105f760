/*
 * Configures tax entry using an entry type, three flags, two default path strings and a list of
 * TaxCalculationFilter items, all kept in the inherited property collection. The parameterless
 * constructor writes the fixed attribute name and both paths, while the loading constructor forces
 * the attribute name but keeps stored paths. The filter list lives under "CalculationFilters". It
 * is created by the first CalculationFilter call or by Prepare, and rebuilt from stored data in
 * onPropertiesSet.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.cost.feature.configuration
{
    [Bindable(true)]
    public class TaxEntryTypeSetting : CostConfigurationSetting<TaxEntryType>, IBuild
    {
        public static class Names
        {
            public const string Tax = "Tax";
            public const string AttributeName = "TaxEntryType";
            public const string DefaultTaxRateDefaultPath = "TaxOverrideRate";
            public const string DefaultTaxAllowsManualEntryPath = "TaxAllowsManualEntry";
        }

        /// <summary>
        /// A fresh setting starts with both default paths filled, so their getters return non-null
        /// until a caller stores null.
        /// </summary>
        public TaxEntryTypeSetting() : base(Names.Tax)
        {
            AttributeName(Names.AttributeName);
            DefaultTaxRatePath(Names.DefaultTaxRateDefaultPath);
            DefaultTaxAllowsManualEntryPath(Names.DefaultTaxAllowsManualEntryPath);
        }

        /// <summary>
        /// As with the default constructor, the attribute name is reset to its fixed value; both
        /// default paths are set to their fixed values only when no stored value exists.
        /// </summary>
        public TaxEntryTypeSetting(PropertyCollection properties) : base(properties)
        {
            AttributeName(Names.AttributeName);
            if (null == DefaultTaxRatePath()) DefaultTaxRatePath(Names.DefaultTaxRateDefaultPath);
            if (null == DefaultTaxAllowsManualEntryPath()) DefaultTaxAllowsManualEntryPath(Names.DefaultTaxAllowsManualEntryPath);
        }

        /// <summary>
        /// An unset entry type reads as TaxEntryType.None. The setter returns the base type, so a
        /// chain must cast to reach the tax-specific setters.
        /// </summary>
        [Bindable(true)]
        public override TaxEntryType EntryType()
        {
            return Properties.EnumOrDefault<TaxEntryType>("EntryType", TaxEntryType.None);
        }

        public override CostConfigurationSetting<TaxEntryType> EntryType(TaxEntryType entryType)
        {
            Properties.Enum("EntryType",entryType);
            return this;
        }

        /// <summary>
        /// Each of the three flags, AllowManualEntry, DefaultTaxRateOnItems and
        /// DefaultTaxableOnItems, defaults to false when unset.
        /// </summary>
        [Bindable(true)]
        public bool AllowManualEntry()
        {
            return Properties.BoolOrDefault("AllowManualEntry",false).Value;
        }

        public TaxEntryTypeSetting AllowManualEntry(bool allowManualEntry)
        {
            Properties.Bool("AllowManualEntry",allowManualEntry);
            return this;
        }

        [Bindable(true)]
        public bool DefaultTaxRateOnItems()
        {
            return Properties.BoolOrDefault("DefaultTaxRateOnItems",false).Value;
        }

        public TaxEntryTypeSetting DefaultTaxRateOnItems(bool defaultTaxRate)
        {
            Properties.Bool("DefaultTaxRateOnItems",defaultTaxRate);
            return this;
        }

        [Bindable(true)]
        public bool DefaultTaxableOnItems()
        {
            return Properties.BoolOrDefault("DefaultTaxableOnItems",false).Value;
        }

        public TaxEntryTypeSetting DefaultTaxableOnItems(bool defaultTaxable)
        {
            Properties.Bool("DefaultTaxableOnItems",defaultTaxable);
            return this;
        }

        /// <summary>
        /// Both path getters read plain strings. The loading constructor keeps a stored empty
        /// string and replaces only null.
        /// </summary>
        [Bindable(true),PathEditor]
        public string DefaultTaxRatePath()
        {
            return Properties.String("DefaultTaxRatePath");
        }

        public TaxEntryTypeSetting DefaultTaxRatePath(string path)
        {
            Properties.String("DefaultTaxRatePath",path);
            return this;
        }

        [Bindable(true),PathEditor]
        public string DefaultTaxAllowsManualEntryPath()
        {
            return Properties.String("DefaultTaxAllowsManualEntryPath");
        }

        public TaxEntryTypeSetting DefaultTaxAllowsManualEntryPath(string path)
        {
            Properties.String("DefaultTaxAllowsManualEntryPath",path);
            return this;
        }

        /// <summary>
        /// Appends a filter, creating the list under "CalculationFilters" on the first call. That
        /// key must match the one onPropertiesSet reads, or stored filters are not reloaded.
        /// </summary>
        public TaxEntryTypeSetting CalculationFilter(TaxCalculationFilter filter)
        {
            if (null == _taxCalculationFilters)
            {
                _taxCalculationFilters = new TaxCalculationFilterCollection(Properties.New("CalculationFilters"));
            }
            _taxCalculationFilters.Add(filter);
            return this;
        }

        /// <summary>
        /// Falls back to OrderedHelper's empty list when no filter was added, prepared or loaded.
        /// </summary>
        [Bindable(true)]
        public IOrdered<TaxCalculationFilter> CalculationFilters()
        {
            return _taxCalculationFilters ?? OrderedHelper<TaxCalculationFilter>.Empty;
        }

        /// <summary>
        /// Replaces the field only when stored filters exist. Otherwise any earlier list is kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var calculationFilters = Properties.Properties("CalculationFilters");
            if (null != calculationFilters)
            {
                _taxCalculationFilters = new TaxCalculationFilterCollection(calculationFilters);
            }
        }

        /// <summary>
        /// Creates the filter list before a build step. Properties.New is used here, as in
        /// CalculationFilter.
        /// </summary>
        void IBuild.Prepare()
        {
            if (null == _taxCalculationFilters)
            {
                _taxCalculationFilters = new TaxCalculationFilterCollection(Properties.New("CalculationFilters"));
            }
        }

        /// <summary>
        /// Stays null until a filter is added, Prepare runs, or stored filters are loaded.
        /// </summary>
        private TaxCalculationFilterCollection _taxCalculationFilters;


    }
}
