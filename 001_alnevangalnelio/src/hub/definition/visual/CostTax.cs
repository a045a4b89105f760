/*
 * Defines two configurable field types for cost data, a tax field and a per-unit cost field, both
 * keeping their settings as keyed entries in the inherited property collection. Simple settings
 * are read and written directly by key. Nested objects such as the cost definition, edit settings,
 * status filter and entry-type settings are stored as nested property collections and also cached
 * in private fields. Each cache is filled by its setter and rebuilt by onPropertiesSet from
 * whatever nested collections are present. Datatize takes the cost definition from the entity
 * definitions, and culturize passes every label and cached object through a tokenizer.
 */
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Tax field that carries five label settings plus the cost definition picked up during
    /// Datatize; RequireAttributeDef is false.
    /// </summary>
    [Bindable(true)]
    [IsCollection(false)]
    public class CostTax : Field<CostTax>, IItemsDatatized
    {
        /// <summary>
        /// Key names for this field's property collection; this class is public, unlike the private
        /// Names class in CostUnit.
        /// </summary>
        public static class Names
        {
            public const string CostTax = "CostTax";
            public const string EntityDefCost = "EntityDefCost";
            public const string TaxAmountLabel = "TaxAmountLabel";
            public const string TaxOverrideRateLabel = "TaxOverrideRateLabel";
            public const string TaxSettingIncludeLabel = "TaxSettingIncludeLabel";
            public const string TaxWorkBreakdownItemLabel = "TaxWorkBreakdownItemLabel";
            public const string TaxOverrideRate = "TaxOverrideRate";
            public const string TaxSettingInclude = "TaxSettingInclude";
            public const string SeparateLineItem = "SeparateLineItem";
            public const string ItemTotal = "ItemTotal";
            public const string TaxRate = "TaxRate";
            public const string TaxAmount = "TaxAmount";
            public const string IsTaxable = "IsTaxable";
        }

        /// <summary>
        /// Cache of the cost definition whose properties are nested under the EntityDefCost key;
        /// the setter below and onPropertiesSet both keep it in step with those properties.
        /// </summary>
        private EntityDefCost _entityDefCost;
        public EntityDefCost EntityDefCost() => _entityDefCost;
        /// <summary>
        /// Writes the nested properties first and then the cache; a null argument passes null
        /// properties for the key and sets the cache to null.
        /// </summary>
        public CostTax EntityDefCost(EntityDefCost entityDefCost)
        {
            Properties.Properties(Names.EntityDefCost, entityDefCost?.Properties);
            _entityDefCost = entityDefCost;
            return this;
        }

        public bool RequireAttributeDef => false;

        /// <summary>
        /// This key comes from nameof, so it is the literal string UpdateTaxRatesLabel and has no
        /// entry in Names.
        /// </summary>
        [Bindable(true)]
        [LabelEditor]
        public string UpdateTaxRatesLabel() => Properties.String(nameof(UpdateTaxRatesLabel));
        public CostTax UpdateTaxRatesLabel(string label)
        {
            Properties.String(nameof(UpdateTaxRatesLabel), label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string TaxAmountLabel() => Properties.String(Names.TaxAmountLabel);
        public CostTax TaxAmountLabel(string label)
        {
            Properties.String(Names.TaxAmountLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string TaxOverrideRateLabel() => Properties.String(Names.TaxOverrideRateLabel);
        public CostTax TaxOverrideRateLabel(string label)
        {
            Properties.String(Names.TaxOverrideRateLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string TaxSettingIncludeLabel() => Properties.String(Names.TaxSettingIncludeLabel);
        public CostTax TaxSettingIncludeLabel(string label)
        {
            Properties.String(Names.TaxSettingIncludeLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string TaxWorkBreakdownItemLabel() => Properties.String(Names.TaxWorkBreakdownItemLabel);
        public CostTax TaxWorkBreakdownItemLabel(string label)
        {
            Properties.String(Names.TaxWorkBreakdownItemLabel, label);
            return this;
        }

        public override string Type => Names.CostTax;

        public CostTax() : base(Names.CostTax) { }
        public CostTax(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Base pass first, then each label is read, tokenized and written back; the cached cost
        /// definition, if present, is culturized in place last.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            TaxAmountLabel(tokenizer(TaxAmountLabel()));
            TaxOverrideRateLabel(tokenizer(TaxOverrideRateLabel()));
            TaxSettingIncludeLabel(tokenizer(TaxSettingIncludeLabel()));
            TaxWorkBreakdownItemLabel(tokenizer(TaxWorkBreakdownItemLabel()));
            UpdateTaxRatesLabel(tokenizer(UpdateTaxRatesLabel()));
            _entityDefCost?.Culturize(tokenizer);
        }
        /// <summary>
        /// Prefers the Cost of the attribute's own entity definition and falls back to the owning
        /// definition's Cost; for example, when entityDefAttributeEntityDef is null or its Cost is
        /// null, entityDef.Cost is used. When neither exists nothing is stored and any earlier cost
        /// definition is kept.
        /// </summary>
        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
            var costDef = entityDefAttributeEntityDef?.Cost is null ? entityDef?.Cost : entityDefAttributeEntityDef?.Cost;
            if (costDef != null)
            {
                // Wraps the result of Clone() on the definition's properties in a collection named
                // EntityDefCost, then goes through the setter so the nested properties and the
                // cache are both updated.
                var properties = new PropertyCollection(costDef.Properties.Clone(), Names.EntityDefCost);
                var entityDefCost = new EntityDefCost(properties);
                EntityDefCost(entityDefCost);
            }
        }
        /// <summary>
        /// Rebuilds the cached cost definition from the stored nested properties; when the key is
        /// absent the cache keeps its current value instead of being cleared.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var propertyCollection = Properties.Properties(Names.EntityDefCost);
            if(propertyCollection != null)
                _entityDefCost = new EntityDefCost(propertyCollection);
        }
    }

    /// <summary>
    /// Per-unit cost field holding header labels with default tokens, status settings, edit mode, a
    /// status filter, default cost-unit and tax entry-type settings, and an item cost configuration
    /// that onPropertiesSet creates when none is stored.
    /// </summary>
    [Bindable(true)]
    public class CostUnit : Field<CostUnit>, ICostUnitEdit, ICostItemStatus, IItemsDatatized, ICostConfigurationProvider<CostUnit>
    {
        #region Names
        private static class Names
        {
            public const string CostUnit = "CostUnit";
            public const string StatusPath = "StatusPath";
            public const string StatusEntityType = "StatusEntityType";
            public const string EntityDef = "EntityDef";
            public const string EntityDefCost = "EntityDefCost";
            public const string StatusFilter = "StatusFilter";
            public const string QuantityHeaderLabel = "QuantityHeaderLabel";
            public const string UnitOfMeasureHeaderLabel = "UnitOfMeasureHeaderLabel";
            public const string UnitPriceHeaderLabel = "UnitPriceHeaderLabel";
            public const string TotalHeaderLabel = "TotalHeaderLabel";
            public const string StatusLabel = "StatusLabel";
            public const string Edit = "Edit";
            public const string RollupPath = "RollupPath";
            public const string StatusIsReadOnly = "StatusIsReadOnly";
            public const string HideStatus = "HideStatus";
            public const string TaxRateHeaderLabel = "TaxRateHeaderLabel";
            public const string TaxAmountHeaderLabel = "TaxAmountHeaderLabel";
            public const string TaxableLabel = "TaxableLabel";
            public const string ManualTaxLabel = "ManualTaxLabel";
        }

        /// <summary>
        /// Values the label getters return when the stored label is null; culturize passes them to
        /// the tokenizer like any stored label.
        /// </summary>
        private static class DefaultLabels
        {
            public const string QuantityHeaderLabel = "[AttributeQuantityAbbvLabelCapitalized]";
            public const string UnitOfMeasureHeaderLabel = "[AttributeUnitOfMeasurementLabelCapitalized]";
            public const string UnitPriceHeaderLabel = "[AttributeUnitPriceLabelCapitalized]";
            public const string TotalHeaderLabel = "[AttributeTotalLabelCapitalized]";
            public const string StatusLabel = "[AttributeStatusLabel]";
            public const string TaxableHeaderLabel = "[AttributeTaxableLabel]";
            public const string TaxAmountHeaderLabel = "[AttributeTaxAmountLabelCapitalized]";
            public const string TaxRateHeaderLabel = "[AttributeTaxRateLabelCapitalized]";
            public const string ManualTaxHeaderLabel = "[AttributeIsManualLabel]";
        }

        public static class AttributeNames
        {
            public const string IsTaxable = "IsTaxable";
            public const string IsManual = "IsManual";
            public const string Parent = "Parent";
            public const string CostItemIndex = "CostItemIndex";
            public const string CostItemIndex_IsTaxItem = "CostItemIndex.IsTaxItem";
            public const string CostUnitEntryType = "CostUnitEntryType";
        }
        #endregion Names

        public override string Type => Names.CostUnit;
        public bool RequireAttributeDef => false;

        #region UI
        public CostUnit() : base(Names.CostUnit) { }
        public CostUnit(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string AppName() => Properties.String(nameof(AppName));
        public CostUnit AppName(string appName)
        {
            Properties.String(nameof(AppName), appName);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.PathEditor]
        public string StatusPath() => Properties.String(Names.StatusPath);
        public CostUnit StatusPath(string name)
        {
            Properties.String(Names.StatusPath, name);
            return this;
        }

        /// <summary>
        /// Defaults to EntityType.Document when no value is stored.
        /// </summary>
        [Bindable(true)]
        public alnevan.galnelio.entity.EntityType StatusEntityType() => Properties.EnumOrDefault(Names.StatusEntityType, alnevan.galnelio.entity.EntityType.Document);
        public CostUnit StatusEntityType(alnevan.galnelio.entity.EntityType entityType)
        {
            Properties.Enum(Names.StatusEntityType, entityType);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.EntityDefEditor(true, true)]
        public string EntityDef() => Properties.String(Names.EntityDef);
        public CostUnit EntityDef(string value)
        {
            Properties.Enum(Names.EntityDef, value);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string QuantityHeaderLabel() => Properties.String(Names.QuantityHeaderLabel) ?? DefaultLabels.QuantityHeaderLabel;
        public CostUnit QuantityHeaderLabel(string label)
        {
            Properties.String(Names.QuantityHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string UnitOfMeasureHeaderLabel() => Properties.String(Names.UnitOfMeasureHeaderLabel) ?? DefaultLabels.UnitOfMeasureHeaderLabel;
        public CostUnit UnitOfMeasureHeaderLabel(string label)
        {
            Properties.String(Names.UnitOfMeasureHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string UnitPriceHeaderLabel() => Properties.String(Names.UnitPriceHeaderLabel) ?? DefaultLabels.UnitPriceHeaderLabel;
        public CostUnit UnitPriceHeaderLabel(string label)
        {
            Properties.String(Names.UnitPriceHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string TotalHeaderLabel() => Properties.String(Names.TotalHeaderLabel) ?? DefaultLabels.TotalHeaderLabel;
        public CostUnit TotalHeaderLabel(string label)
        {
            Properties.String(Names.TotalHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string StatusLabel() => Properties.String(Names.StatusLabel) ?? DefaultLabels.StatusLabel;
        public CostUnit StatusLabel(string label)
        {
            Properties.String(Names.StatusLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string TaxableLabel() => Properties.String(Names.TaxableLabel) ?? DefaultLabels.TaxableHeaderLabel;
        public CostUnit TaxableLabel(string label)
        {
            Properties.String(Names.TaxableLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string ManualTaxLabel() => Properties.String(Names.ManualTaxLabel) ?? DefaultLabels.ManualTaxHeaderLabel;
        public CostUnit ManualTaxLabel(string label)
        {
            Properties.String(Names.ManualTaxLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string TaxRateHeaderLabel() => Properties.String(Names.TaxRateHeaderLabel) ?? DefaultLabels.TaxRateHeaderLabel;
        public CostUnit TaxRateHeaderLabel(string label)
        {
            Properties.String(Names.TaxRateHeaderLabel, label);
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.LabelEditor]
        public string TaxAmountHeaderLabel() => Properties.String(Names.TaxAmountHeaderLabel) ?? DefaultLabels.TaxAmountHeaderLabel;
        public CostUnit TaxAmountHeaderLabel(string label)
        {
            Properties.String(Names.TaxAmountHeaderLabel, label);
            return this;
        }

        /// <summary>
        /// Cache of the edit settings whose properties are nested under the Edit key.
        /// </summary>
        private CostEdit _edit;
        [Bindable(true)]
        public CostEdit Edit() => _edit;
        /// <summary>
        /// Creates a CostEdit only when none is cached and createIfMissing is true, storing it
        /// through Edit(CostEdit) so its properties are nested as well. Otherwise it returns the
        /// current value, which may be null.
        /// </summary>
        public CostEdit Edit(bool createIfMissing)
        {
            if (_edit is null & createIfMissing) Edit(new CostEdit());
            return _edit;
        }
        public CostUnit Edit(CostEdit edit)
        {
            Properties.Properties(Names.Edit, edit?.Properties);
            _edit = edit;
            return this;
        }

        private alnevan.galnelio.entity.cost.EntityDefCost _entityDefCost;
        [Bindable(true)]
        public alnevan.galnelio.entity.cost.EntityDefCost EntityDefCost() => _entityDefCost;
        /// <summary>
        /// Works like the CostTax setter, but then also calls CreateXml on the collection after the
        /// properties and cache are updated.
        /// </summary>
        public CostUnit EntityDefCost(alnevan.galnelio.entity.cost.EntityDefCost entityDefCost)
        {
            Properties.Properties(Names.EntityDefCost, entityDefCost?.Properties);
            _entityDefCost = entityDefCost;
            Properties.CreateXml();
            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.PathEditor]
        public string RollupPath() => Properties.String(Names.RollupPath);
        public CostUnit RollupPath(string name)
        {
            Properties.String(Names.RollupPath, name);
            return this;
        }

        /// <summary>
        /// BoolOrDefault supplies false when unset, and ?? default also maps a null result to
        /// false; HideStatus below works the same way.
        /// </summary>
        [Bindable(true)]
        public bool StatusIsReadOnly() => Properties.BoolOrDefault(Names.StatusIsReadOnly, false) ?? default;
        public CostUnit StatusIsReadOnly(bool statusIsReadOnly)
        {
            Properties.Bool(Names.StatusIsReadOnly, statusIsReadOnly);
            return this;
        }

        [Bindable(true)]
        public bool HideStatus() => Properties.BoolOrDefault(Names.HideStatus, false) ?? default;
        public CostUnit HideStatus(bool hideStatus)
        {
            Properties.Bool(Names.HideStatus, hideStatus);
            return this;
        }
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);
        }

        /// <summary>
        /// Holds at most one condition through this API: the setter clears before adding, and the
        /// getter returns the first entry or null.
        /// </summary>
        private ConditionCollection _statusFilter;
        [Bindable(true)]
        public Condition StatusFilter() => _statusFilter?.FirstOrDefault();
        /// <summary>
        /// Always clears the existing condition first. A non-null condition is then added, and the
        /// collection is created over a new StatusFilter entry on first use. Passing null leaves
        /// the collection empty, so StatusFilter() then returns null.
        /// </summary>
        public CostUnit StatusFilter(Condition statusFilter)
        {
            _statusFilter?.Clear();
            if (statusFilter != null)
            {
                if (_statusFilter is null) _statusFilter = new ConditionCollection(Properties.New(nameof(StatusFilter)));
                _statusFilter.Add(statusFilter);
            }
            return this;
        }

        /// <summary>
        /// Cached cost-unit entry-type setting, nested under the literal key CostUnit, which is the
        /// same string as Names.CostUnit that onPropertiesSet reads back.
        /// </summary>
        private alnevan.galnelio.cost.feature.configuration.CostUnitEntryTypeSetting _defaultCostUnitEntryType;
        [Bindable(true)]
        public alnevan.galnelio.cost.feature.configuration.CostUnitEntryTypeSetting DefaultCostUnitEntryType()
        {
            return _defaultCostUnitEntryType;
        }

        public CostUnit DefaultCostUnitEntryType(alnevan.galnelio.cost.feature.configuration.CostUnitEntryTypeSetting costUnitEntryType)
        {
            _defaultCostUnitEntryType = costUnitEntryType;

            Properties.Properties("CostUnit", costUnitEntryType?.Properties);
            return this;
        }

        /// <summary>
        /// Cached tax entry-type setting, nested under the literal key Tax, which onPropertiesSet
        /// reads back with the same literal.
        /// </summary>
        private alnevan.galnelio.cost.feature.configuration.TaxEntryTypeSetting _defaultTaxEntryType;
        [Bindable(true)]
        public alnevan.galnelio.cost.feature.configuration.TaxEntryTypeSetting DefaultTaxEntryType()
        {
            return _defaultTaxEntryType;
        }

        public CostUnit DefaultTaxEntryType(alnevan.galnelio.cost.feature.configuration.TaxEntryTypeSetting taxEntryType)
        {
            _defaultTaxEntryType = taxEntryType;

            Properties.Properties("Tax", taxEntryType?.Properties);
            return this;
        }
        /// <summary>
        /// This path getter and the two below return null when the matching default setting has
        /// neither been set nor restored.
        /// </summary>
        [Bindable(false)]
        public string TaxEntryTypePath()
        {
            return _defaultTaxEntryType?.AttributeName();
        }
        [Bindable(false)]
        public string TaxAllowManualEntryPath()
        {
            return _defaultTaxEntryType?.DefaultTaxAllowsManualEntryPath();
        }
        [Bindable(false)]
        public string CostUnitEntryTypePath()
        {
            return _defaultCostUnitEntryType?.AttributeName();
        }

        /// <summary>
        /// Unlike the path getters, this dereferences the tax setting without a null check, so it
        /// throws NullReferenceException when no tax entry type is present.
        /// </summary>
        [Bindable(false)]
        public alnevan.galnelio.cost.feature.configuration.TaxEntryType TaxEntryType()
        {
            return _defaultTaxEntryType.EntryType();
        }

        [Bindable(false)]
        public string AllowItemCostUnitEntryPath()
        {
            return _defaultCostUnitEntryType?.DefaultAllowItemCostUnitEntryPath();
        }

        /// <summary>
        /// Because the getters return default tokens when nothing is stored, each tokenized default
        /// is written back as a stored label. The cached cost definition and item cost
        /// configuration are culturized afterwards when present.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            QuantityHeaderLabel(tokenizer(QuantityHeaderLabel()));
            UnitOfMeasureHeaderLabel(tokenizer(UnitOfMeasureHeaderLabel()));
            UnitPriceHeaderLabel(tokenizer(UnitPriceHeaderLabel()));
            TotalHeaderLabel(tokenizer(TotalHeaderLabel()));
            StatusLabel(tokenizer(StatusLabel()));
            TaxableLabel(tokenizer(TaxableLabel()));
            ManualTaxLabel(tokenizer(ManualTaxLabel()));
            TaxRateHeaderLabel(tokenizer(TaxRateHeaderLabel()));
            TaxAmountHeaderLabel(tokenizer(TaxAmountHeaderLabel()));
            _entityDefCost?.Culturize(tokenizer);
            _itemCostConfiguration?.Culturize(tokenizer);
        }
        /// <summary>
        /// Picks the cost definition the same way CostTax.Datatize does. Edit switches to Composite
        /// mode only when the definition has aspects, StatusPath is non-empty, and some
        /// ICompositeCostUnitTotal aspect has an equal StatusPath. For example, StatusPath "Status"
        /// with such an aspect also on "Status" creates the edit settings if needed and sets
        /// Composite.
        /// </summary>
        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
            base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
            var costDef = entityDefAttributeEntityDef?.Cost is null ? entityDef?.Cost : entityDefAttributeEntityDef?.Cost;
            if (costDef?.CostAspects()?.Any() is true
                && !string.IsNullOrEmpty(StatusPath())
                && costDef.CostAspects().OfType<hub.aspect.ICompositeCostUnitTotal>().FirstOrDefault(a => a.StatusPath().Equals(StatusPath())) != null)
            {
                Edit(true).Mode(definition.cost.CostEditMode.Composite);
            }
            // Runs whether or not the composite check matched, so a cost definition is stored
            // whenever one was found.
            if (costDef != null)
            {
                var properties = new PropertyCollection(costDef.Properties.Clone(), Names.EntityDefCost);
                var entityDefCost = new EntityDefCost(properties);
                EntityDefCost(entityDefCost);
            }
        }
        /// <summary>
        /// Restores each cache from its nested properties when they are present; a cache whose key
        /// is missing keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var editProperties = Properties.Properties(Names.Edit);
            if (editProperties != null)
                _edit = new CostEdit(editProperties);

            var entityDefCostProperties = Properties.Properties(Names.EntityDefCost);
            if (entityDefCostProperties != null)
                _entityDefCost = new alnevan.galnelio.entity.cost.EntityDefCost(entityDefCostProperties);

            // Names.StatusFilter is the same string as the nameof(StatusFilter) the setter uses
            // when it creates the collection, so a stored filter is read back from the same entry.
            var statusFilterProperties = Properties.Properties(Names.StatusFilter);
            if (statusFilterProperties != null)
                _statusFilter = new ConditionCollection(statusFilterProperties);


            var costUnitProperties = Properties.Properties(Names.CostUnit);
            if (costUnitProperties != null)
                _defaultCostUnitEntryType = new alnevan.galnelio.cost.feature.configuration.CostUnitEntryTypeSetting(costUnitProperties);

            var taxProperties = Properties.Properties("Tax");
            if (taxProperties != null)
                _defaultTaxEntryType = new alnevan.galnelio.cost.feature.configuration.TaxEntryTypeSetting(taxProperties);

            // The item cost configuration is not left null: when none is stored, a new one is
            // created and its properties are nested under the ItemCostConfiguration key.
            var itemCostConfigurationProperties = Properties.Properties(nameof(ItemCostConfiguration));
            if (itemCostConfigurationProperties != null)
                _itemCostConfiguration = new ItemCostConfiguration(itemCostConfigurationProperties);
            else
            {
                _itemCostConfiguration = new ItemCostConfiguration();
                Properties.Properties(nameof(ItemCostConfiguration), _itemCostConfiguration.Properties);
            }
            // Only this step pushes the default entry-type settings into the configuration, so
            // calling DefaultCostUnitEntryType or DefaultTaxEntryType afterwards updates this
            // field's cache and properties but not the configuration.
            if(_itemCostConfiguration != null)
            {
                if (_defaultCostUnitEntryType != null)
                    _itemCostConfiguration.DefaultCostUnitEntryType(_defaultCostUnitEntryType);
                if (_defaultTaxEntryType != null)
                    _itemCostConfiguration.DefaultTaxEntryType(_defaultTaxEntryType);
            }
        }


        #region ICostUnitEdit/ICostItemStatus
        /// <summary>
        /// Explicit interface members forward to the public ones; the setters return this field
        /// typed as the interface.
        /// </summary>
        CostEdit ICostUnitEdit.Edit() => Edit();
        ICostUnitEdit ICostUnitEdit.Edit(CostEdit edit) => Edit(edit);
        string ICostItemStatus.EntityDef() => EntityDef();
        ICostItemStatus ICostItemStatus.EntityDef(string entityDef) => EntityDef(entityDef);
        alnevan.galnelio.entity.EntityType ICostItemStatus.StatusEntityType() => StatusEntityType();
        ICostItemStatus ICostItemStatus.StatusEntityType(alnevan.galnelio.entity.EntityType entityType) => StatusEntityType(entityType);

        #endregion ICostUnitEdit/ICostItemStatus

        /// <summary>
        /// Assigned only in onPropertiesSet, so it stays null until that method has run.
        /// </summary>
        private ItemCostConfiguration _itemCostConfiguration;
        public ItemCostConfiguration ItemCostConfiguration() => _itemCostConfiguration;

        #endregion UI
    }

}
