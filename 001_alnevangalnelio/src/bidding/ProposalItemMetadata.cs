/*
 * Describes one proposal item as a node in a tree: Items holds child items of the same type, so
 * items can nest to any depth. Each node also carries a label, a number, kind flags and
 * work-breakdown key fields.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.bidding
{
    public class ProposalItemMetadata
    {
        /// <summary>
        /// A null Items gives Items?.Count as null, and null &gt; 0 is false, so a null list and an
        /// empty list both count as having no items.
        /// </summary>
        public bool HasItems => Items?.Count > 0;
        public long? Id { get; set; }
        public List<ProposalItemMetadata> Items { get; set; }
        public string Label { get; set; }
        public string Number { get; set; }
        public bool IsAdditional { get; set; }
        public bool IsAlternate { get; set; }
        public bool IsSubstitution { get; set; }
        public bool IsSummary { get; set; }
        public string WorkBreakdownItemKey { get; set; }
        public string[] WorkBreakdownSegments { get; set; }
    }
}
