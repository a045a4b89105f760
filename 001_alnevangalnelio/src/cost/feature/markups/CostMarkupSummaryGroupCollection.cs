/*
 * Binds the generic PropertiedCollection to summary group definitions, creating each element
 * through CostMarkupSummaryGroupDefinition.Create from either a name or existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupSummaryGroupCollection : PropertiedCollection<CostMarkupSummaryGroupDefinition>
    {
        public CostMarkupSummaryGroupCollection(string name)
            : base(name, CostMarkupSummaryGroupDefinition.Create) { }

        public CostMarkupSummaryGroupCollection(PropertyCollection properties)
            : base(properties, CostMarkupSummaryGroupDefinition.Create) { }
    }
}
