/*
 * Keeps an ordered, property-backed list of CalculationAttribute items. The base class is given
 * createCalculationAttribute as its factory, so every item's PropertyCollection comes back wrapped
 * as a CalculationAttribute.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.calculation
{
    public class CalculationAttributeCollection : PropertiedCollection<CalculationAttribute>
    {
        public CalculationAttributeCollection( string name ) : base( name, createCalculationAttribute )
        {
        }

        public CalculationAttributeCollection( PropertyCollection properties ) : base( properties, createCalculationAttribute )
        {
        }

        /// <summary>
        /// Factory passed to the base constructors; it wraps each stored item's properties without
        /// copying them.
        /// </summary>
        private static CalculationAttribute createCalculationAttribute( PropertyCollection properties )
        {
            return new CalculationAttribute( properties );
        }
    }
}
