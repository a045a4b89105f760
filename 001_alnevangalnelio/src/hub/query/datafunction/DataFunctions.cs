/*
 * Names of data functions, each value equal to its member name, for counting entities and
 * totalling cost, budget and work-breakdown items.
 */
using System;

namespace alnevan.galnelio.hub.query.datafunction
{
    [Serializable]
    public static class DataFunctions
    {
        /// <summary>
        /// EntityCount is the one name here not tied to cost, budget or work-breakdown amounts.
        /// </summary>
        public const string EntityCount = "EntityCount";
        /// <summary>
        /// CostItemTotal and CostItemsTotal differ by a single letter, as do BudgetItemTotal and
        /// BudgetItemsTotal; pick the right one with care.
        /// </summary>
        public const string CostItemTotal = "CostItemTotal";
        public const string CostItemsTotal = "CostItemsTotal";
        public const string CostItemsTaxTotal = "CostItemsTaxTotal";
        public const string CostItemsNonTaxTotal = "CostItemsNonTaxTotal";
        public const string CostItemsAttributeTotal = "CostItemsAttributeTotal";
        public const string WorkBreakdownBudgetItemTotal = "WorkBreakdownBudgetItemTotal";
        public const string WorkBreakdownItemTotal = "WorkBreakdownItemTotal";
        public const string WorkBreakdownItemQuantity = "WorkBreakdownItemQuantity";
        public const string WorkBreakdownItemCostUnitAmount = "WorkBreakdownItemCostUnitAmount";
        public const string CostItemTotalForCostUnit = "CostItemTotalForCostUnit";
        public const string CostItemsTotalWithFilter = "CostItemsTotalWithFilter";
        public const string WorkBreakdownItemSubCostUnitTotal = "WorkBreakdownItemSubCostUnitTotal";
        public const string BudgetItemTotal = "BudgetItemTotal";
        public const string BudgetItemsTotal = "BudgetItemsTotal";
        public const string CostItemCurrent = "CostItemCurrent";
        public const string BudgetItemCurrent = "BudgetItemCurrent";
    }
}
