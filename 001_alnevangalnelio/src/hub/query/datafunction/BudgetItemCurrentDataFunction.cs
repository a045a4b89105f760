/*
 * Preconfigured item-current data function for budget items. Its parameterless constructor sets
 * the cost unit name to BudgetCostUnit and maps quantity, unit value, total value and unit of
 * measurement to item attributes, with no tax attributes.
 */
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.datafunction
{
    #region business classes
    [DisplayName("Budget Item Current Data Function")]
    [Bindable(true)]
    public class BudgetItemCurrentDataFunction : ItemCurrentDataFunction<BudgetItemCurrentDataFunction>
    {
        public BudgetItemCurrentDataFunction() : base(Names.BudgetItemCurrent)
        {
            // The chain compiles because each ItemCurrentDataFunction<T> setter returns this
            // class. The PropertyCollection constructor skips these defaults.
            this.CostUnitName("BudgetCostUnit")
                    .Quantity(new ItemCurrentAttribute("Quantity"))
                    .UnitValue(new ItemCurrentAttribute("BudgetRate"))
                    .TotalValue(new ItemCurrentAttribute("BudgetAmount"))
                    .UnitOfMeasurement(new ItemCurrentAttribute("UnitOfMeasurement"));
        }

        public BudgetItemCurrentDataFunction(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string BudgetItemCurrent = "BudgetItemCurrent";
        }
    }
    #endregion business classes
}
