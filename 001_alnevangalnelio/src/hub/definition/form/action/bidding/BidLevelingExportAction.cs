/*
 * Defines a bid-leveling export action with no settings of its own: the parameterless constructor
 * passes the "BidLevelingExport" name to the base, and the other wraps an existing
 * PropertyCollection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form.action.bidding
{
    [Bindable(true)]
    public class BidLevelingExportAction : Action
    {
        internal class Names
        {
            public const string BidLevelingExport = "BidLevelingExport";
        }

        public BidLevelingExportAction() : base(Names.BidLevelingExport)
        {
        }

        public BidLevelingExportAction(PropertyCollection properties) : base(properties)
        {
        }
    }
}
