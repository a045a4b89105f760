/*
 * Wraps the Formula child of a calculation and exposes its Formula text, an expression like the
 * one in the comment below, stored as a string property.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class CalculationFormula : Propertied
    {
        /// <summary>
        /// The element name "Formula" matches the child that CalculationDefinition.onPropertiesSet
        /// looks up.
        /// </summary>
        public CalculationFormula() : base("Formula")
        {
        }

        public CalculationFormula(PropertyCollection properties) : base(properties)
        {
        }

        //<Formula Formula="${TotalCost} * (StandardCostBuilderMarkup.Percent / 100.0)"/>
        [Bindable(true)]
        public string Formula() => Properties.String("Formula");

        public CalculationFormula Formula(string formula)
        {
            Properties.String("Formula", formula);
            return this;
        }

        private static class Names
        {
            public const string Formula = nameof(Formula);
        }
    }
}
