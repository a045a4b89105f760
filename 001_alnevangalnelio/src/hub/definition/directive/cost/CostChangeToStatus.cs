/*
 * Status operation registered as "ChangeToStatus". Its settings come from CostStatusOperation, and
 * CostOperationCollection recreates it from properties stored under that name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.cost
{
    [Bindable(true)]
    public class CostChangeToStatus : CostStatusOperation<CostChangeToStatus>
    {
        public CostChangeToStatus() : base("ChangeToStatus")
        {
        }

        public CostChangeToStatus(PropertyCollection properties) : base(properties)
        {
        }
    }
}
