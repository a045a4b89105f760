using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.form
{
    /// <summary>
    /// Form action with no settings of its own. The name passed to the base class is "BidAggregates".
    /// </summary>
    [Bindable(true)]
    public class BidAggregates : Form<BidAggregates>
    {
        public BidAggregates() : base("BidAggregates")
        {
        }

        public BidAggregates(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
