/*
 * A column definition whose column points, by name, at a calculation definition; the
 * CalculationDefName value is read from and written to the wrapped property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class CalculationColumnDefinition : ColumnDefinition
    {
        /// <summary>
        /// Passes "Calculation", the same element name that ColumnDefinition.createColumnDefinition
        /// maps back to this class when the column is read from properties.
        /// </summary>
        public CalculationColumnDefinition() : base("Calculation")
        {
        }

        public CalculationColumnDefinition(PropertyCollection properties) : base(properties)
        {
        }

        //<Calculation CalculationDefName="alnevan_StandardCost.Markup"/>
        public string CalculationDefName() => Properties.String("CalculationDefName");

        public CalculationColumnDefinition CalculationDefName(string name)
        {
            Properties.String("CalculationDefName", name);
            return this;
        }

        private static class Names
        {
            public const string CalculationDefName = nameof(CalculationDefName);
        }
    }
}
