/*
 * Holds calculators in an ordered, property-backed collection and looks them up by entity
 * definition name. Each calculator is built by wrapping its stored properties.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.app.calculation
{
    [Bindable(true)]
    public class CalculatorCollection : PropertiedCollection<Calculator>, IEntityDefMetadataProvider
    {
        public CalculatorCollection(string name) : base(name, createCalculator)
        {
        }

        public CalculatorCollection(PropertyCollection properties) : base(properties, createCalculator)
        {
        }

        private static Calculator createCalculator(PropertyCollection properties)
        {
            return new Calculator(properties);
        }

        public IEntityDefAttributeProvider GetEntityDef(string entityDefName )
        {
            // Since && binds tighter than ||, a calculator matches when its non-empty EntityDef
            // equals the name or its EntityDefs list contains it. The first match is returned, or
            // null if none matches.
            return this.FirstOrDefault(calc =>
                    !string.IsNullOrEmpty(calc.EntityDef()) && calc.EntityDef().Equals(entityDefName) ||
                    (calc.EntityDefs().Any() && calc.EntityDefs().Contains(entityDefName)));
        }
    }
}
