/*
 * Rebuilds a stored list of cost variable items, passing createCostVariableItem to
 * PropertiedCollection as the factory for each child property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    public class CostVariableItemCollection: PropertiedCollection<CostVariableItem>
    {
        public CostVariableItemCollection(PropertyCollection properties) : base(properties, createCostVariableItem) { }
        /// <summary>
        /// Chooses the subclass by comparing the child's PropertyName with each class's own Names
        /// constant. That is the same constant the class's parameterless constructor uses, so
        /// renaming a constant changes both sides together. For example, a child named CostUnitSum
        /// becomes a CostUnitSumVariableItem, while any other name, such as a variable name like
        /// TimeDiff, returns null.
        /// </summary>
        private static CostVariableItem createCostVariableItem(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case ActiveCostUnitTotalVariableItem.Names.ActiveCostUnitTotal:
                    return new ActiveCostUnitTotalVariableItem(properties);
                case ActiveCostUnitNameVariableItem.Names.ActiveCostUnitName:
                    return new ActiveCostUnitNameVariableItem(properties);
                case WorkBreakdownItemTotalVariableItem.Names.WorkBreakdownItemTotal:
                    return new WorkBreakdownItemTotalVariableItem(properties);
                case ConsolidatedWorkBreakdownItemTotalsVariableItem.Names.ConsolidatedWorkBreakdownItemTotals:
                    return new ConsolidatedWorkBreakdownItemTotalsVariableItem(properties);
                case CostUnitSumVariableItem.Names.CostUnitSum:
                    return new CostUnitSumVariableItem(properties);
                case CostItemTotalVariableItem.Names.CostItemTotal:
                    return new CostItemTotalVariableItem(properties);
                case WorkBreakdownSegmentValueVariableItem.Names.WorkBreakdownSegmentValue:
                    return new WorkBreakdownSegmentValueVariableItem(properties);
                default:
                    return null;
            }
        }

        
      

    }
}
