/*
 * Keeps an ordered, property-backed list of Calculation items. The base class builds each item
 * through createCalculation, which wraps that item's PropertyCollection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.calculation
{
    public class CalculationCollection : PropertiedCollection<Calculation>
    {
        public CalculationCollection( string name ) : base( name, createCalculation )
        {
        }

        public CalculationCollection( PropertyCollection properties ) : base( properties, createCalculation )
        {
        }

        private static Calculation createCalculation( PropertyCollection properties )
        {
            return new Calculation( properties );
        }
    }
}
