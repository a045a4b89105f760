/*
 * Status operation registered as "PromoteToStatus". Its fields all come from CostStatusOperation,
 * and CostOperationCollection recreates it when a stored entry carries that name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.cost
{
    [Bindable(true)]
    public class CostPromoteToStatus : CostStatusOperation<CostPromoteToStatus>
    {
        public CostPromoteToStatus() : base("PromoteToStatus")
        {
        }

        public CostPromoteToStatus(PropertyCollection properties) : base(properties)
        {
        }
    }
}
