/*
 * Typed collection of CostMarkupCalculationItemDefinition items that builds each one through
 * CostMarkupCalculationItemDefinition.Create, starting either empty under a name or over existing
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationItemCollection : PropertiedCollection<CostMarkupCalculationItemDefinition>
    {
     

        public CostMarkupCalculationItemCollection(string name) : base(name, CostMarkupCalculationItemDefinition.Create)
        {
        }

        public CostMarkupCalculationItemCollection(PropertyCollection properties): base(properties, CostMarkupCalculationItemDefinition.Create)
        {
        }
    }
}
