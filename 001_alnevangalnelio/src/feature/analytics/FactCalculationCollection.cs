/*
 * Typed collection of fact calculations whose factory rebuilds only FactSum, matched by the name
 * "Sum", and returns null for any other property name.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.feature.analytics
{
    public class FactCalculationCollection : PropertiedCollection<FactCalculation>
    {
        public FactCalculationCollection() : base(Names.Calculations, createCalculation) { }
        public FactCalculationCollection(PropertyCollection properties) : base(properties, createCalculation) { }

        private static FactCalculation createCalculation(PropertyCollection properties)
        {
            // The check is exact string equality with the name FactSum passes to its base
            // constructor.
            if (properties.PropertyName == FactSum.Names.Sum)
            {
                return new FactSum(properties);
            }
            return null;
        }

        private static class Names
        {
            public const string Calculations = "Calculations";
        }
    }
}
