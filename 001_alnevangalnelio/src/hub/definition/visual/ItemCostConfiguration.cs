/*
 * Configures a cost column for an items grid. It stores an app name, a cost unit setting, a tax
 * entry type setting, a lookup list name and a label in its property collection, and it expands
 * into a single lookup field. Each of the two settings is held twice: as a cached object, and as a
 * nested property collection under "CostUnit" or "Tax". The setters write both copies, and
 * onPropertiesSet rebuilds the cached objects from the collections after properties are loaded.
 * During culturizing, the label is translated and then copied into the header label that
 * ExpandFields passes to the generated field.
 */
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemCostConfiguration : ItemsField<ItemCostConfiguration>,
        IItemsDatatized, ICostConfigurationProvider<ItemCostConfiguration>
    {
        /// <summary>
        /// This bracketed token is returned when no label is stored. Culturize then hands it to the
        /// tokenizer for translation.
        /// </summary>
        public static class DefaultLabels
        {
            public const string CostUnitEntryTypeLabel = "[AttributeCostUnitEntryTypeLabel]";
        }
        public static class Names
        {
            /// <summary>
            /// This list name is used whenever the stored list name is null or empty.
            /// </summary>
            public const string CostUnitEntryTypeListName = "alnevan_Cost.CostUnitEntryTypeLookup";
        }

        public override string Type => "ItemCostConfiguration";

        public bool RequireAttributeDef { get; } = false;

        [Bindable(true)]
        public string AppName() => Properties.String("AppName");
        public ItemCostConfiguration AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        /// <summary>
        /// This cache mirrors the "CostUnit" collection. It is filled by the setter below or, after
        /// loading, by onPropertiesSet.
        /// </summary>
        private CostUnitEntryTypeSetting _costUnitEntryType;
        [Bindable(true)]
        public CostUnitEntryTypeSetting DefaultCostUnitEntryType() => _costUnitEntryType;

        /// <summary>
        /// Updates the field and the nested collection together so the getter and the stored
        /// properties agree. A null setting passes null as the collection.
        /// </summary>
        public ItemCostConfiguration DefaultCostUnitEntryType(CostUnitEntryTypeSetting costUnitEntryType)
        {
            _costUnitEntryType = costUnitEntryType;
            Properties.Properties("CostUnit", costUnitEntryType?.Properties);
            return this;
        }

        [Bindable(false)]
        public string CostUnitEntryTypePath() => _costUnitEntryType?.AttributeName();

        private TaxEntryTypeSetting _defaultTaxEntryType;
        [Bindable(true)]
        public TaxEntryTypeSetting DefaultTaxEntryType() => _defaultTaxEntryType;

        /// <summary>
        /// Works like the cost unit setter, but keeps the tax setting under the "Tax" key.
        /// </summary>
        public ItemCostConfiguration DefaultTaxEntryType(TaxEntryTypeSetting taxEntryType)
        {
            _defaultTaxEntryType = taxEntryType;
            Properties.Properties("Tax", taxEntryType?.Properties);
            return this;
        }

        [Bindable(true)]
        [LookupListEditor]
        public string CostUnitEntryTypeListName()
        {
            string listName = Properties.String("CostUnitEntryTypeListName");
            if (string.IsNullOrEmpty(listName))
            {
                listName = Names.CostUnitEntryTypeListName;
            }
            return listName;
        }
        public ItemCostConfiguration CostUnitEntryTypeListName(string listName)
        {
            Properties.String("CostUnitEntryTypeListName", listName);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string CostUnitEntryTypeLabel() => Properties.String("CostUnitEntryTypeLabel") ?? DefaultLabels.CostUnitEntryTypeLabel;
        public ItemCostConfiguration CostUnitEntryTypeLabel(string label)
        {
            Properties.String("CostUnitEntryTypeLabel", label);
            return this;
        }

        /// <summary>
        /// Reads the same "CostUnitEntryTypeLabel" key as the getter above, so with the same stored
        /// properties both return the same text.
        /// </summary>
        public string HeaderLabel() => Properties.String("CostUnitEntryTypeLabel") ?? DefaultLabels.CostUnitEntryTypeLabel;

        public ItemCostConfiguration() : base("ItemCostConfiguration") { }

        public ItemCostConfiguration(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// If a nested collection is missing, the matching cached field keeps whatever value it
        /// already had.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection costUnitCollection = Properties.Properties("CostUnit");
            if (costUnitCollection != null)
            {
                _costUnitEntryType = new CostUnitEntryTypeSetting(costUnitCollection);
            }

            PropertyCollection taxCollection = Properties.Properties("Tax");
            if (taxCollection != null)
            {
                _defaultTaxEntryType = new TaxEntryTypeSetting(taxCollection);
            }
        }


        /// <summary>
        /// The base class applies the tag first. After that, a non-empty tag label replaces the
        /// header label, while an empty or null one leaves it unchanged.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (!string.IsNullOrEmpty(dataTag.Label))
            {
                HeaderLabel(dataTag.Label);
            }
        }

        /// <summary>
        /// The stored label, or the default token, is translated and written back first. The header
        /// label is then set from that translated value, so both end up showing the same text.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            CostUnitEntryTypeLabel(tokenizer(CostUnitEntryTypeLabel()));
            HeaderLabel(CostUnitEntryTypeLabel());
        }

        /// <summary>
        /// Always returns a list with one lookup field. That field receives this configuration's
        /// header label, its read-only state and the caller's visibility condition.
        /// </summary>
        public IEnumerable<IItemsField> ExpandFields(Condition columnVisibleWhen)
        {
            List<IItemsField> fields = new List<IItemsField>();
            fields.Add(new LookupItemsField()
                .HeaderLabel(HeaderLabel())
                .IsReadOnly(IsReadOnly())
                .ColumnVisibleWhen(columnVisibleWhen));
            return fields;
        }
    }
}
