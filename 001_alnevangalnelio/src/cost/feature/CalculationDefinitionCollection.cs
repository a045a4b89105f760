/*
 * Typed collection of CalculationDefinition items, built either empty under a given name or over
 * existing properties, with createCalculationDefinition as the item factory, so any child not
 * named "Calculation" throws.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class CalculationDefinitionCollection : PropertiedCollection<CalculationDefinition>
    {
        public CalculationDefinitionCollection(string name)
            : base(name, CalculationDefinition.createCalculationDefinition)
        {
        }

        public CalculationDefinitionCollection(PropertyCollection properties)
            : base(properties, CalculationDefinition.createCalculationDefinition)
        {
        }
    }
}
