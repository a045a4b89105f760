/*
 * Keeps the tax values on a cost document's items in step with the document's tax entry type
 * setting. A host wires HandleEntityDataEvents to attribute changes. processEvent filters these to
 * direct tax, cost unit and, when enabled, status attributes, and the dispatch sends each to a
 * handler. Handlers find the affected tax items under the changed item's Parent, narrowed by the
 * first calculation filter whose condition matches the item. calculateTaxItem then rewrites each
 * tax item's quantity, unit and total values from the taxable non-tax items. OnItemCreated and
 * OnItemRemoved cover added and removed items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.hub.cost
{
    public class CostTaxManager
    {

        public static class TaxAttributeNames
        {
            public const string CostItemIndex = "CostItemIndex";
            public const string IsTaxItem = "IsTaxItem";
            public const string DefaultTaxRate = "DefaultTaxRate";
            public const string IsTaxable = "IsTaxable";
            public const string IsManual = "IsManual";
        }

        private TaxEntryTypeSetting _taxEntryTypeSetting;
        /// <summary>
        /// Document-level data: the current entry type, default tax rate and manual entry flag are
        /// read from here, not from an item's Parent entity.
        /// </summary>
        private EntityData _documentEntityData;
        private CostTaxManagerOptions _options;
        /// <summary>
        /// Copied from options at construction and left false when no options are given, so status
        /// changes are then ignored.
        /// </summary>
        private bool _optionHandlePlatformSideStatusChanges;

        private static string[] ItemsTaxAttributeNames = new[] {
            TaxAttributeNames.IsTaxable,
            TaxAttributeNames.IsManual,
            TaxAttributeNames.CostItemIndex
        };

        /// <summary>
        /// Matched with EndsWith, so any cost unit prefix qualifies; for example, a path ending in
        /// TotalValue passes.
        /// </summary>
        private static string[] ItemsTaxAttributeNamesEndsWith = new[] {
            "TaxRate",
            "Quantity",
            "UnitValue",
            "TotalValue"
        };

        private static string[] ItemsStatusAttributeNamesEndsWith = new[] {
            "Status",
            "FundingStatus",
            "ExpenseStatus"
        };

        public CostTaxManager(TaxEntryTypeSetting taxConfiguration, EntityData documentEntityData, CostTaxManagerOptions options = null)
        {
            this._taxEntryTypeSetting = taxConfiguration;
            this._documentEntityData = documentEntityData;
            this._options = options;

            if (options != null)
            {
                _optionHandlePlatformSideStatusChanges = options.HandlePlatformSideStatusChanges;
            }
        }

        /// <summary>
        /// Decides whether a direct attribute path is relevant before dispatch. It passes if it
        /// exactly equals a listed item attribute, ends with a cost unit suffix, or matches the tax
        /// entry type attribute name. Status suffixes pass only when the option is on, so with the
        /// option off a path ending in FundingStatus is rejected.
        /// </summary>
        bool processEvent(string path)
        {
            // Skip nested path changes.
            if (path.Contains("."))
            {
                return false;
            }

            bool canHandle = false;
            bool equalsTaxItemAttributeName = ItemsTaxAttributeNames.Contains(path);
            string endsWithTaxItemAttributeName = ItemsTaxAttributeNamesEndsWith.FirstOrDefault(i => path.EndsWith(i));

            canHandle = equalsTaxItemAttributeName
                || endsWithTaxItemAttributeName != null
                || this._taxEntryTypeSetting.AttributeName().Contains(path);

            if (this._optionHandlePlatformSideStatusChanges)
            {
                string endsWithStatusItemAttributeName = ItemsStatusAttributeNamesEndsWith.FirstOrDefault(i => path.EndsWith(i));
                canHandle = canHandle || endsWithStatusItemAttributeName != null;
            }

            return canHandle;
        }

        /// <summary>
        /// Parses the document's entry type attribute; when that attribute is empty or absent, it
        /// falls back to the EntryType configured in the setting.
        /// </summary>
        public TaxEntryType CurrentTaxEntryType()
        {
            var currentTaxEntryTypeAttributeName = _taxEntryTypeSetting.AttributeName();
            TaxEntryType currentTaxEntryType;
            var currentTaxEntryTypeRawValue = _documentEntityData.String(currentTaxEntryTypeAttributeName);
            if (!string.IsNullOrEmpty(currentTaxEntryTypeRawValue))
            {
                EnumHelper<TaxEntryType>.TryParse(currentTaxEntryTypeRawValue, out currentTaxEntryType);
            }
            else
            {
                currentTaxEntryType = _taxEntryTypeSetting.EntryType();
            }
            return currentTaxEntryType;
        }
        
        /// <summary>
        /// The setting's AllowManualEntry is the default, but if the document has an attribute at
        /// DefaultTaxAllowsManualEntryPath, that value wins, even when it is false.
        /// </summary>
        public bool CurrentTaxAllowsManualEntry()
        {
            string defaultTaxAllowsManualEntryPath = this._taxEntryTypeSetting.DefaultTaxAllowsManualEntryPath();
            
            bool taxAllowsManualentry = _taxEntryTypeSetting.AllowManualEntry();

            if (_documentEntityData.HasAttribute(defaultTaxAllowsManualEntryPath))
            {
                taxAllowsManualentry = _documentEntityData.BooleanOrDefault(defaultTaxAllowsManualEntryPath);
            }
            return taxAllowsManualentry;
        }

        /// <summary>
        /// Returns 0 when the setting has no default tax rate path; otherwise it returns the
        /// document's value at that path.
        /// </summary>
        public decimal CurrentDefaultTaxRate()
        {
            string defaultTaxRatePath = this._taxEntryTypeSetting.DefaultTaxRatePath();
            
            if (!string.IsNullOrEmpty(defaultTaxRatePath))
            {
                return _documentEntityData.DecimalOrDefault(defaultTaxRatePath);
            }

            return 0M;
        }

   
        /// <summary>
        /// Applies item defaults to a new item. While initializing, initializing doubles as
        /// checkForOverride, so a rate already stored on a separate line tax item is kept.
        /// IsTaxable is also not forced to true, so loaded items keep their stored flags.
        /// </summary>
        public void OnItemCreated(EntityData itemEntityData, bool initializing = false)
        {
            if (_taxEntryTypeSetting.DefaultTaxRateOnItems())
            {
                setItemDefaultTaxRate(itemEntityData, initializing);
            }

            if (_taxEntryTypeSetting.DefaultTaxableOnItems() && !initializing)
            {
                setItemTaxable(itemEntityData, true);
            }
        }

        /// <summary>
        /// A removed item triggers recalculation of the tax items under its Parent that match its
        /// filter.
        /// </summary>
        public void OnItemRemoved(EntityData itemEntityData)
        {
            handleGeneralItemChange(itemEntityData);
        }

        void setItemTaxable(EntityData itemEntityData, bool isTaxable = false)
        {
            itemEntityData.Boolean("IsTaxable", isTaxable);
        }

        /// <summary>
        /// Starts from the document default rate, but if the item has a CostItemIndex entity, that
        /// index's DefaultTaxRate replaces it, even if the index holds no rate. ItemTotal writes
        /// the rate onto taxable ordinary items, SeparateLineItem writes it onto tax items, and
        /// other entry types write nothing. For example, a document default of 5 and an index rate
        /// of 8 on a taxable non-tax item under ItemTotal sets the unit's TaxRate to 8.
        /// </summary>
        void setItemDefaultTaxRate(EntityData itemEntityData, bool checkForOverride = false)
        {
            decimal defaultTaxRate = CurrentDefaultTaxRate();
            bool isTaxable = itemEntityData.BooleanOrDefault("IsTaxable");
            bool isTaxItem = getItemCostItemIndexIsTaxItem(itemEntityData);
            decimal costItemIndexDefaultTaxRate;
            if (tryGetItemCostItemIndexDefaultTaxRate(itemEntityData, out costItemIndexDefaultTaxRate))
            {
                defaultTaxRate = costItemIndexDefaultTaxRate;
            }

            TaxEntryType currentTaxEntryType = CurrentTaxEntryType();
            switch (currentTaxEntryType)
            {
                case TaxEntryType.ItemTotal:
                    if (isTaxable && !isTaxItem)
                    {
                        // The rate attribute name is the item's cost unit name followed by
                        // TaxRate.
                        var unitName = itemEntityData.GetCostUnitName() + "TaxRate";
                        itemEntityData.Decimal(unitName, defaultTaxRate);
                    }
                    break;
                case TaxEntryType.SeparateLineItem:
                    if (isTaxItem)
                    {
                        var unitName = itemEntityData.GetCostUnitName() + "TaxRate";
                        // With checkForOverride set, a tax rate already on the item is left as it
                        // is.
                        if (checkForOverride == true && !itemEntityData.IsEmpty(unitName))
                        {
                            break;
                        }
                        itemEntityData.Decimal(unitName, defaultTaxRate);
                    }
                    break;
            }
        }

        public event EventHandler<TaxEntryTypeChangeEventArgs> TaxEntryTypeChanged;

        // On attribute change. It's wired up to the entity data.
        public void HandleEntityDataEvents(AttributedModifiedEventArgs args)
        {
            // The order of the tests matters: the entry type attribute is checked first, and
            // TaxRate is checked before the general cost unit suffixes, so the cost unit branch
            // only sees Quantity, UnitValue and TotalValue paths.
            if (!processEvent(args.Path))
            {
                return;
            }

            if (args.Path.Equals(_taxEntryTypeSetting.AttributeName()))
            {
                handleTaxEntryTypeChange(args);
            }
            else if (args.Path.EndsWith(TaxAttributeNames.CostItemIndex))
            {
                handleCostItemIndexChange(args);
            }
            else if (args.Path.EndsWith(TaxAttributeNames.IsTaxable))
            {
                handleIsTaxableChange(args);
            }
            else if (args.Path.EndsWith(TaxAttributeNames.IsManual))
            {
                handleIsManualChange(args);
            }
            else if (args.Path.EndsWith("TaxRate"))
            {
                handleTaxRateChange(args);
            }
            else if (ItemsTaxAttributeNamesEndsWith.FirstOrDefault(i => args.Path.EndsWith(i)) != null)
            {
                handleCostUnitChange(args);
            }
            else if (ItemsStatusAttributeNamesEndsWith.FirstOrDefault(i => args.Path.EndsWith(i)) != null
                && _optionHandlePlatformSideStatusChanges)
            {
                // Reached only when the platform-side status option is on.
                handleStatusChange(args);
            }
        }

        /// <summary>
        /// Raises TaxEntryTypeChanged only when the new attribute value parses as a TaxEntryType,
        /// and handlers receive that parsed value.
        /// </summary>
        void handleTaxEntryTypeChange(AttributedModifiedEventArgs args)
        {
            var isTaxItemIndex = args.Notifier.String(args.Path);
            if (EnumHelper<TaxEntryType>.TryParse(isTaxItemIndex, out var currentTaxEntryType))
            {
                var previousTaxEntryType = currentTaxEntryType;

                switch (previousTaxEntryType)
                {
                    case TaxEntryType.None:
                        break;
                    case TaxEntryType.ItemTotal:
                        break;
                    case TaxEntryType.SeparateLineItem:
                        break;
                    case TaxEntryType.Custom:
                        break;
                    default:
                        break;
                }

                this.TaxEntryTypeChanged?.Invoke(
                    this,
                    new TaxEntryTypeChangeEventArgs(currentTaxEntryType, currentTaxEntryType));
            }
        }

        /// <summary>
        /// A rate edit triggers recalculation only under SeparateLineItem, and only when the edited
        /// item is itself a tax item.
        /// </summary>
        void handleTaxRateChange(AttributedModifiedEventArgs args)
        {
            TaxEntryType taxEntryType = CurrentTaxEntryType();
            switch (taxEntryType)
            {
                case TaxEntryType.ItemTotal:
                    break;
                case TaxEntryType.SeparateLineItem:
                    var isTaxItem = getItemCostItemIndexIsTaxItem(args.Notifier);
                    if (isTaxItem)
                    {
                        calculateTaxItem(args.Notifier);
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggling taxability on a tax item does nothing. On an ordinary item it recalculates the
        /// matching tax items under its Parent, because the item now joins or leaves their sums.
        /// </summary>
        void handleIsTaxableChange(AttributedModifiedEventArgs args)
        {
            var isTaxItem = getItemCostItemIndexIsTaxItem(args.Notifier);
            if (isTaxItem)
            {
                return;
            }

            EntityData currentItemEntityData = args.Notifier;
            var filterMatch = findFilterMatch(currentItemEntityData);

            EntityData parentEntityData = args.Notifier.Entity("Parent");
            if (parentEntityData != null)
            {
                var taxItemEntityDatas = getTaxItems(parentEntityData, matchPair: filterMatch);
                foreach (var taxItemEntityData in taxItemEntityDatas)
                {
                    calculateTaxItem(taxItemEntityData, parentEntityData);
                }
            }
        }

        void handleGeneralItemChange(EntityData itemEntityData)
        {
            // Every item will have a given condition, this should allow us to use that existing condition to find the tax items we need
            // The item's condition should be ran against each item, if it passes those (should only be one) are the tax items we need to recalculate.
            var filterMatch = findFilterMatch(itemEntityData);            
            // Without a Parent entity there are no sibling tax items to recalculate.
            EntityData parentEntityData = itemEntityData.Entity("Parent");
            if (parentEntityData != null)
            {
                var taxItemEntityDatas = getTaxItems(parentEntityData, matchPair: filterMatch);
                foreach (var taxItemEntityData in taxItemEntityDatas)
                {
                    calculateTaxItem(taxItemEntityData, parentEntityData);
                }
            }
        }

        void handleCostUnitChange(AttributedModifiedEventArgs args)
        {
            EntityData currentItemEntityData = args.Notifier;
            handleGeneralItemChange(currentItemEntityData);
        }

        void handleStatusChange(AttributedModifiedEventArgs args)
        {
            EntityData currentItemEntityData = args.Notifier;
            handleGeneralItemChange(currentItemEntityData);
        }

        void handleIsManualChange(AttributedModifiedEventArgs args)
        {
            // Only tax items are affected; setting IsManual to true simply makes calculateTaxItem
            // skip the item from then on.
            var isTaxItem = getItemCostItemIndexIsTaxItem(args.Notifier);
            if (isTaxItem)
            {
                // If the user marks something as not manual,
                // we need to recalculate and overwrite their entries.
                var isManual = args.Notifier.BooleanOrDefault("IsManual");
                if (!isManual)
                {
                    this.calculateTaxItem(args.Notifier);
                }
            }
        }

        EntityData getCostItemIndex(EntityData itemEntityData)
        {
            return itemEntityData.Entity("CostItemIndex");
        }

        /// <summary>
        /// Items without a CostItemIndex entity count as ordinary items.
        /// </summary>
        bool getItemCostItemIndexIsTaxItem(EntityData itemEntityData)
        {
            var costItemIndexEntityData = itemEntityData.Entity("CostItemIndex");
            if (costItemIndexEntityData != null)
            {
                return costItemIndexEntityData.BooleanOrDefault("IsTaxItem");
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the CostItemIndex entity exists, whether or not it holds a
        /// DefaultTaxRate.
        /// </summary>
        bool tryGetItemCostItemIndexDefaultTaxRate(EntityData itemEntityData, out decimal defaultTaxRate)
        {
            defaultTaxRate = 0M;
            var costItemIndexEntityData = itemEntityData.Entity("CostItemIndex");
            if (costItemIndexEntityData != null)
            {
                defaultTaxRate = costItemIndexEntityData.DecimalOrDefault("DefaultTaxRate");
                return true;
            }
            return false;
        }

        /// <summary>
        /// When an item's cost item index changes, copies the index's IsTaxable flag onto the item.
        /// It then sets a default rate if the new index marks a tax item, or empties the item's
        /// rate otherwise, and finally recalculates matching tax items in the Parent. Nothing
        /// happens if the index entity is absent.
        /// </summary>
        void handleCostItemIndexChange(AttributedModifiedEventArgs args)
        {
            var costItemIndexEntityData = getCostItemIndex(args.Notifier);

            if (costItemIndexEntityData != null)
            {
                var isTaxItem = costItemIndexEntityData.BooleanOrDefault("IsTaxable");
                args.Notifier.Boolean("IsTaxable", isTaxItem);

                var isNewItemTaxItem = costItemIndexEntityData.BooleanOrDefault("IsTaxItem");
                if (isNewItemTaxItem)
                {
                    setItemDefaultTaxRate(args.Notifier);
                }
                else
                {
                    var unitName = args.Notifier.GetCostUnitName() + "TaxRate";
                    args.Notifier.Empty(unitName);
                }

                handleGeneralItemChange(args.Notifier);
            }
        }

   
        /// <summary>
        /// Rebuilds a non-manual tax item as a single unit. The item's own rate (0 if absent) is
        /// applied as a percentage to the summed TotalValue of taxable non-tax siblings that pass
        /// the same filter. Sibling totals are read under the tax item's own unit prefix, so values
        /// stored under another prefix are not read. For example, siblings at 100 and 50 with rate
        /// 8 give 150 * 0.08 = 12 for both UnitValue and TotalValue, with Quantity 1.
        /// </summary>
        void calculateTaxItem(EntityData taxItemEntityData, EntityData parentEntityData = null)
        {
            int quantity = 1;
            if (taxItemEntityData == null)
                return;
            bool isManual = taxItemEntityData.BooleanOrDefault("IsManual");
            if (isManual)
            {
                return;
            }
            // Varies
            var unitName = taxItemEntityData.GetCostUnitName();
            var taxRateName = unitName + "TaxRate";
            var quantityName = unitName + "Quantity";
            var unitValueName = unitName + "UnitValue";
            var totalValueName = unitName + "TotalValue";

            decimal totalAmount = 0M;

            // Default
            decimal taxRate = taxItemEntityData.DecimalOrDefault(taxRateName, 0);

            // The filter is chosen from the tax item itself, so only siblings that satisfy it
            // against the tax item are summed.
            var filterMatch = findFilterMatch(taxItemEntityData);

            // We need to find the document if we don't have it.
            if (parentEntityData == null)
            {
                parentEntityData = taxItemEntityData.Entity("Parent");
            }

            // When no Parent is found the sum stays 0, so the tax item's values are written as
            // zero.
            if (parentEntityData != null)
            {
                var taxableNonTaxItemEntityDatas = getTaxableNonTaxItems(parentEntityData, matchPair: filterMatch);
                foreach (var taxableNonTaxItemEntityData in taxableNonTaxItemEntityDatas)
                {
                    var currenTotalValue = taxableNonTaxItemEntityData.DecimalOrDefault(totalValueName);
                    totalAmount += currenTotalValue;
                }
            }

            var taxUnitTotal = totalAmount * (taxRate / 100);

            taxItemEntityData.Decimal(quantityName, quantity);
            taxItemEntityData.Decimal(unitValueName, taxUnitTotal);
            taxItemEntityData.Decimal(totalValueName, taxUnitTotal);
        }

        /// <summary>
        /// Pairs the filter that matched with the entity it matched; that entity later serves as
        /// the second operand when other items are tested.
        /// </summary>
        public class TaxCalculationFilterMatchPair
        {
            public TaxCalculationFilterMatchPair(TaxCalculationFilter filter, EntityData matchTarget)
            {
                this.Filter = filter;
                this.MatchTarget = matchTarget;
            }
            public TaxCalculationFilter Filter { get; private set; }
            public EntityData MatchTarget { get; private set; }
        }

        /// <summary>
        /// Returns the first calculation filter, in configured order, whose condition holds for the
        /// item. It returns null when none match or none exist, which turns off filtering further
        /// down.
        /// </summary>
        TaxCalculationFilterMatchPair findFilterMatch(EntityData workingItemEntityData)
        {
            var calculationFilters = this._taxEntryTypeSetting.CalculationFilters();
            if (calculationFilters.Any())
            {
                foreach (var calculationFilter in calculationFilters)
                {
                    var matchResult = ConditionEvaluator.Evaluate(calculationFilter.Condition(), workingItemEntityData);
                    if (matchResult)
                    {
                        return new TaxCalculationFilterMatchPair(calculationFilter, workingItemEntityData);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns no tax items when the entry type is None, so no recalculation happens. Otherwise
        /// it returns the items under the path whose CostItemIndex is flagged IsTaxItem.
        /// </summary>
        IEnumerable<EntityData> getTaxItems(EntityData documentEntityData, string path = "Items", TaxCalculationFilterMatchPair matchPair = null)
        {
            var entryType = CurrentTaxEntryType();
            if (entryType == TaxEntryType.None)
            {
                return Enumerable.Empty<EntityData>();
            }
            var entityDatas = documentEntityData.ResolveEntities(path).Where(e => e.Entity(TaxAttributeNames.CostItemIndex) != null && e.Entity(TaxAttributeNames.CostItemIndex).BooleanOrDefault(TaxAttributeNames.IsTaxItem));
            return applyFilterMatch(entityDatas, matchPair);
        }

        /// <summary>
        /// Items with no CostItemIndex, or with one not flagged IsTaxItem, count as non-tax items.
        /// </summary>
        IEnumerable<EntityData> getNonTaxItems(EntityData documentEntityData, string path = "Items", TaxCalculationFilterMatchPair matchPair = null)
        {
            var entityDatas = documentEntityData.ResolveEntities(path).Where(e => e.Entity(TaxAttributeNames.CostItemIndex) == null || 
                (e.Entity(TaxAttributeNames.CostItemIndex) != null && !e.Entity(TaxAttributeNames.CostItemIndex).BooleanOrDefault("IsTaxItem")));
            return applyFilterMatch(entityDatas, matchPair);
        }

        /// <summary>
        /// The match pair is applied once here rather than being passed into getNonTaxItems.
        /// </summary>
        IEnumerable<EntityData> getTaxableNonTaxItems(EntityData documentEntityData, string path = "Items", TaxCalculationFilterMatchPair matchPair = null)
        {
            var entityDatas = getNonTaxItems(documentEntityData, path).Where(e => e.BooleanOrDefault("IsTaxable"));
            return applyFilterMatch(entityDatas, matchPair);
        }

        /// <summary>
        /// Without a match pair the sequence comes back unchanged. With one, a non-empty sequence
        /// is evaluated at once into a list of the entries that pass checkFilterCondition.
        /// </summary>
        IEnumerable<EntityData> applyFilterMatch(IEnumerable<EntityData> entityDatas, TaxCalculationFilterMatchPair matchPair = null)
        {
            if (matchPair != null)
            {
                if (entityDatas != null && entityDatas.Any())
                {
                    List<EntityData> map = new List<EntityData>();

                    foreach (var entityData in entityDatas)
                    {
                        var shouldInclude = checkFilterCondition(entityData, matchPair);
                        if (shouldInclude)
                        {
                            map.Add(entityData);
                        }
                    }

                    return map;
                }
            }
            return entityDatas;
        }

        /// <summary>
        /// Includes the entity by default. Only when both the filter condition and its match target
        /// exist is the condition evaluated against the entity, with the match target as a second
        /// argument.
        /// </summary>
        bool checkFilterCondition(EntityData entityData, TaxCalculationFilterMatchPair matchPair)
        {
            bool result = true;

            if (entityData != null && matchPair != null)
            {
                if (matchPair.Filter.Condition() != null && matchPair.MatchTarget != null)
                {
                    result = ConditionEvaluator.Evaluate(matchPair.Filter.Condition(), entityData, matchPair.MatchTarget);
                }
            }
            return result;
        }
    }
}
