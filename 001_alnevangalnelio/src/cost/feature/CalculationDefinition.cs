/*
 * Describes one named calculation held in a property collection, together with a single nested
 * Formula child wrapped as a CalculationFormula. The name lives directly in the properties, while
 * the formula is kept in a field that onPropertiesSet rebuilds from the Formula child when one
 * exists. createCalculationDefinition is the factory CalculationDefinitionCollection uses to turn
 * each child into an instance.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class CalculationDefinition : Propertied
    {
        /// <summary>
        /// Null until a Formula child is found in onPropertiesSet or a formula is passed to the
        /// Formula setter.
        /// </summary>
        private CalculationFormula _formula;

        public CalculationDefinition() : base("Calculation")
        {
        }

        public CalculationDefinition(PropertyCollection properties) : base(properties)
        {
        }
        //<Calculation Name="alnevan_StandardCost.Markup">
        [Bindable(true)]
        public string Name() => Properties.String("Name");

        public CalculationDefinition Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public CalculationFormula Formula() => _formula;

        /// <summary>
        /// Only the first formula is kept: once _formula is non-null, from either source, later
        /// calls leave it unchanged but still return this for chaining.
        /// </summary>
        public CalculationDefinition Formula(CalculationFormula formula)
        {
            if (_formula == null)
            {
                _formula = formula;
            }

            return this;
        }

     
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection formulaProperties = Properties.Properties(Names.Formula);

            if (formulaProperties != null)
            {
                _formula = new CalculationFormula(formulaProperties);
            }
        }

        //<Calculation Name="alnevan_StandardCost.Markup">
        //    <Formula Formula="${TotalCost} * (StandardCostBuilderMarkup.Percent / 100.0)"/>
        //</Calculation>
        internal static CalculationDefinition createCalculationDefinition(PropertyCollection properties)
        {
            // Only children named "Calculation" are accepted; any other element name throws
            // NotImplementedException.
            if (properties.PropertyName == Names.Calculation)
            {
                return new CalculationDefinition(properties);
            }
            throw new NotImplementedException("Unknown calculation definition type '" + properties.PropertyName);
        }

        private static class Names
        {
            public const string Calculation = nameof(Calculation);
            public const string Formula = nameof(Formula);
            public const string Name = nameof(Name);
        }
    }
}
