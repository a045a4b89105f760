/*
 * Typed collection of data functions that rebuilds each stored entry as the concrete subclass
 * named by its property collection's name. Both constructors hand the same factory to the base
 * collection, so reading a stored function works only if its name is listed in that factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class DataFunctionCollection : PropertiedCollection<DataFunction>
    {
        public DataFunctionCollection(string collectionName) : base(collectionName, CreateDataFunction)
        {
        }

        public DataFunctionCollection(PropertyCollection properties) : base(properties, CreateDataFunction)
        {
        }

        /// <summary>
        /// Matches the stored name exactly, with ordinal and case-sensitive comparison, against
        /// seventeen names. Each is the name that its class's parameterless constructor passes to
        /// the base. For example, a stored "CostItemCurrent" yields a CostItemCurrentDataFunction.
        /// A new DataFunction subclass needs a case here to be read back.
        /// </summary>
        public static DataFunction CreateDataFunction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "EntityCount":
                    return new EntityCountDataFunction(properties);
                case "CostItemTotal":
                    return new CostItemTotalDataFunction(properties);
                case "CostItemsTotal":
                    return new CostItemsTotalDataFunction(properties);
                case "CostItemsAttributeTotal":
                    return new CostItemsAttributeTotalDataFunction(properties);
                case "CostItemTotalForCostUnit":
                    return new CostItemTotalForCostUnitDataFunction(properties);
                case "WorkBreakdownBudgetItemTotal":
                    return new WorkBreakdownBudgetItemTotalDataFunction(properties);
                case "WorkBreakdownItemTotal":
                    return new WorkBreakdownItemTotalDataFunction(properties);
                case "WorkBreakdownItemQuantity":
                    return new WorkBreakdownItemQuantityDataFunction(properties);
                case "CostItemsTotalWithFilter":
                    return new CostItemsTotalWithFilterDataFunction(properties);
                case "WorkBreakdownItemSubCostUnitTotal":
                    return new WorkBreakdownItemSubCostUnitTotalDataFunction(properties);
                case "CostItemsTaxTotal":
                    return new CostItemsTaxTotalDataFunction(properties);
                case "CostItemsNonTaxTotal":
                    return new CostItemsNonTaxTotalDataFunction(properties);
                case "BudgetItemsTotal":
                    return new BudgetItemsTotalDataFunction(properties);
                case "BudgetItemTotal":
                    return new BudgetItemTotalDataFunction(properties);
                case "WorkBreakdownItemCostUnitAmount":
                    return new WorkBreakdownItemCostUnitAmountDataFunction(properties);
                case "CostItemCurrent":
                    return new CostItemCurrentDataFunction(properties);
                case "BudgetItemCurrent":
                    return new BudgetItemCurrentDataFunction(properties);
                // Any unlisted name, including one that differs only in case, yields null rather
                // than throwing.
                default:
                    return null;
            }
        }
    }
}
