/*
 * Preconfigured item-current data function for cost items. Its parameterless constructor sets the
 * cost unit name to EstimateCostUnit and maps quantity, rate, amount, unit of measurement and both
 * tax columns to item attributes.
 */
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.datafunction
{
    #region business classes
    [DisplayName("Cost Item Current Data Function")]
    [Bindable(true)]
    public class CostItemCurrentDataFunction : ItemCurrentDataFunction<CostItemCurrentDataFunction>
    {

        public CostItemCurrentDataFunction() : base(Names.CostItemCurrent)
        {
            // Unlike the budget variant, this also maps TaxRate and TaxAmount. Each attribute's
            // property collection is added to this function's properties as it is set; the
            // PropertyCollection constructor skips these defaults.
            this.CostUnitName("EstimateCostUnit")
                    .Quantity(new ItemCurrentAttribute("Quantity"))
                    .UnitValue(new ItemCurrentAttribute("Rate"))
                    .TotalValue(new ItemCurrentAttribute("Amount"))
                    .UnitOfMeasurement(new ItemCurrentAttribute("UnitOfMeasurement"))
                    .TaxRate(new ItemCurrentAttribute("TaxRate"))
                    .TaxAmount(new ItemCurrentAttribute("TaxAmount"));
        }

        public CostItemCurrentDataFunction(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string CostItemCurrent = "CostItemCurrent";
        }
    }
    #endregion business classes
}
