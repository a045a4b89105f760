/*
 * Status operation registered as "DemoteToStatus". It inherits every setting from
 * CostStatusOperation, and CostOperationCollection rebuilds it from entries stored under that
 * name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.cost
{
    [Bindable(true)]
    public class CostDemoteToStatus : CostStatusOperation<CostDemoteToStatus>
    {
        public CostDemoteToStatus() : base("DemoteToStatus")
        {
        }

        public CostDemoteToStatus(PropertyCollection properties) : base(properties)
        {
        }
    }
}
