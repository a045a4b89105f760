/*
 * Form definition with no settings of its own: it is named "BidLeveling" when created new, or it
 * wraps a given property collection.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class BidLeveling : Form<BidLeveling>
    {
        public BidLeveling() : base("BidLeveling")
        {
        }

        public BidLeveling(PropertyCollection properties) : base(properties)
        {
        }
    }     
}
