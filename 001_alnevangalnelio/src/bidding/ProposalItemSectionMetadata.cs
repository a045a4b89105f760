/*
 * Groups proposal items under one label, with flags for showing a subtotal and for leaving the
 * section out of the total.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.bidding
{
    public class ProposalItemSectionMetadata
    {
        public List<ProposalItemMetadata> Items { get; set; }
        public string Label { get; set; }
        public bool ShowSubtotal { get; set; }
        public bool ExcludeFromTotal { get; set; }
    }
}
