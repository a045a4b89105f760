/*
 * Calculation named "Sum" with no members of its own; FactCalculationCollection recreates it from
 * that name, together with the inherited paths and condition.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class FactSum : FactCalculation
    {
        public FactSum() : base(Names.Sum) { }
        public FactSum(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Sum = "Sum";
        }
    }
}
